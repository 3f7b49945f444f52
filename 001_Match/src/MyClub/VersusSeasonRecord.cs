namespace MyClub
{
	//-- Desc : a club's versus results over one season (or over all seasons): win, draw, lose, best streak and the team's pitching and batting totals
	public class VersusSeasonRecord
	{
		public int				seasonIdx;
		public int				win;
		public int				draw;
		public int				lose;
		public int				maxSuccessive;		//!< longest winning streak
		public PitcherRecord	pitcherRec;
		public BatterRecord		batterRec;

		public void Clear()
		{
			seasonIdx		= 0;
			win				= 0;
			draw			= 0;
			lose			= 0;
			maxSuccessive	= 0;
			pitcherRec		= null;
			batterRec		= null;
		}
	}
}
