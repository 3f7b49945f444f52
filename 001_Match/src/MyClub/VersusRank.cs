namespace MyClub
{
	//-- Desc : a team's standing in a versus ranking: which ranking (the versus type byte), the rank and its points
	public class VersusRank
	{
		public byte	type		{ get; private set; }		//!< 3: action, 4: highlight
		public int	rank		{ get; private set; }
		public int	winPoint	{ get; private set; }

		public void SetRank(byte type, int rank, int winPoint)
		{
			this.type		= type;
			this.rank		= rank;
			this.winPoint	= winPoint;
		}
	}
}
