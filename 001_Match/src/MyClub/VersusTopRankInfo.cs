namespace MyClub
{
	//-- Desc : one line of a versus player ranking (best pitchers or batters of a record): the user, the card and its points
	public class VersusTopRankInfo
	{
		public int			userKey;
		public int			rank;
		public string		name;
		public int			cardTID;
		public int			teamGroupTID;
		public int			emblem;
		public int			point;
		public PlayerBase	player		{ get; private set; }		//!< the card, built by Build

		public void Build()
		{
			player = PlayerFactory.BuildNewCard(cardTID);
		}
	}
}
