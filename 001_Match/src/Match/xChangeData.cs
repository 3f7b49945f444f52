namespace Match
{
	//-- Desc : one substitution of a game as the protocol carries it
	public class xChangeData
	{
		public int seqNO;		//!< order of the substitution
		public int outCardTID;	//!< player going out
		public int inCardTID;	//!< player coming in

		//-- Desc : by substitution order
		public static int Compare(xChangeData left, xChangeData right)
		{
			return left.seqNO.CompareTo(right.seqNO);
		}
	}
}
