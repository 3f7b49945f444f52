namespace MyClub
{
	//-- Desc : the match a versus game is about to play: its type, stadium and both teams
	public class VersusMatchInfo
	{
		public VersusType		type		{ get; private set; }
		public int				stadiumID;
		public VersusMatchTeam	awayTeam;
		public VersusMatchTeam	homeTeam;
		public bool				isPlacementMatch;		//!< a placement match against the computer

		public VersusMatchInfo(VersusType type)
		{
			this.type = type;
		}

		//-- the side the signed-in user plays (a placement match keeps the user's account id on its team)
		public FieldType GetUserField()
		{
			int accountID = Singleton<UserInfo>.Inst.accountID;
			if (homeTeam != null && homeTeam.userKey == accountID)
				return FieldType.Home;
			if (awayTeam != null && awayTeam.userKey == accountID)
				return FieldType.Away;
			return FieldType.Max;
		}
	}
}
