namespace Match
{
	//-- Desc : a streak record of a player as the protocol carries it: the ongoing count and the longest one
	public class xStreakRecord
	{
		public int cardTID;
		public int recordType;
		public StreakRecord.Value recordValue;

		public xStreakRecord(int cardTID, int recordType, int value)
		{
			this.cardTID = cardTID;
			this.recordType = recordType;
			recordValue = new StreakRecord.Value(value);
		}
	}
}
