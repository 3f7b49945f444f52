namespace Match
{
	//-- Desc : one record of a player in a game as the protocol carries it (card, record type, value)
	public class xPlayerRecord
	{
		public int uniqueID;
		public int cardTID;
		public int recordType;
		public int recordValue;		//!< sent as one byte

		public xPlayerRecord(int uniqueID, int cardTID, int recordType, int recordValue)
		{
			this.uniqueID = uniqueID;
			this.cardTID = cardTID;
			this.recordType = recordType;
			this.recordValue = recordValue;
		}
	}
}
