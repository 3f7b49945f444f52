namespace Match
{
	//-- Desc : how an inning ended for a side (MatchUtility.GetInningEndEmotionType), picks the commentary and motions
	public enum INNING_END_EMOTION_TYPE
	{
		None,
		ON_WIN_LOSE_POINT_ZERO,					//!< held on, no runs this inning
		ON_WIN_LOSE_POINT_SMALL_LEAD_CHANGE,		//!< 1-2 runs, level or behind
		ON_WIN_LOSE_POINT_SMALL_SMALL_LEAD,		//!< 1-2 runs, leading by 1-2
		ON_WIN_LOSE_POINT_SMALL_BIG_LEAD,			//!< 1-2 runs, leading by 3+
		ON_WIN_LOSE_POINT_BIG,					//!< 3+ runs
		ON_LOSE_SMALL_LEAD_LOSE_POINT_ZERO,		//!< trailing by 1-2, no runs
		ON_LOSE_BIG_LEAD_LOSE_POINT_ZERO,			//!< trailing by 3+, no runs
		ON_LOSE_LOSE_POINT,						//!< trailing, with runs
		ON_FINAL_WIN_LOSE_POINT_ZERO,				//!< 9th inning on, leading, no runs
		ON_FINAL_WIN_LOSE_POINT,					//!< 9th inning on, leading, with runs
	}
}
