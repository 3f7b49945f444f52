namespace MyClub
{
	//-- Desc : the opponent of one past versus match and how the match ended
	public class VersusRecentTeam
	{
		//-- the opponent
		public class Team
		{
			public int		point;			//!< ranking points
			public int		rank;
			public string	name;
			public int		teamTID;
			public int		getPoint;		//!< points this match gave
		}

		public Team		team		{ get; private set; }
		public bool		isWin		{ get; private set; }
		public byte		winState	{ get; private set; }		//!< as the server sends it
		public short	homeScore	{ get; private set; }
		public short	awayScore	{ get; private set; }
		public byte		type		{ get; private set; }		//!< versus type
		public double	dateTime	{ get; private set; }		//!< when the match was played

		public VersusRecentTeam(int point, int rank, string name, int teamTID, byte isWin, short homeScore, short awayScore, byte type, double dateTime)
		{
			team			= new Team();
			team.point		= point;
			team.rank		= rank;
			team.name		= name;
			team.teamTID	= teamTID;

			this.winState	= isWin;
			this.isWin		= 1 == isWin;
			this.homeScore	= homeScore;
			this.awayScore	= awayScore;
			this.type		= type;
			this.dateTime	= dateTime;
		}
	}
}
