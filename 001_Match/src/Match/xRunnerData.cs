namespace Match
{
	//-- Desc : the runner on a base as the protocol carries it: his card and the pitcher charged with him
	public class xRunnerData
	{
		public int cardTID;
		public int pitcherTID;

		public xRunnerData(int cardTID, int pitcherTID)
		{
			this.cardTID = cardTID;
			this.pitcherTID = pitcherTID;
		}
	}
}
