namespace MyClub
{
	//-- Desc : the club's versus mode: the action and highlight rankings, the season number, the match data of the game played and its reward
	public class Versus
	{
		public VersusInfo			action			{ get; private set; }
		public VersusInfo			highlight		{ get; private set; }
		public int					seasonNo		{ get; private set; }
		public Match.MatchStatus	status			{ get; private set; }		//!< server state of the match played
		public Match.DataManager	matchDataMgr	{ get; private set; }
		public Match.GameReward		gameReward		{ get; private set; }

		public Versus()
		{
			action			= new VersusInfo(VersusType.Action);
			highlight		= new VersusInfo(VersusType.Highlight);
			matchDataMgr	= new Match.DataManager(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);
			gameReward		= new Match.GameReward();
		}

		public void Reset()
		{
			action.Reset();
			highlight.Reset();
			seasonNo = 0;
			matchDataMgr.Destroy();
		}

		public VersusInfo GetInfo(VersusType type)
		{
			return type == VersusType.Action ? action : highlight;
		}

		public void OnSeasonNo(int seasonNo)
		{
			this.seasonNo = seasonNo;
		}

		public void OnStatus(Match.MatchStatus status)
		{
			this.status = status;
		}

		//-- type 3 is action, any other highlight (as the replies send it)
		public void SetVersusInfo(byte versusType, int rank, int rankValue)
		{
			VersusInfo info = (versusType == (byte)VersusType.Action) ? action : highlight;
			info.SetCurrRank(rank, rankValue);
		}
	}
}
