namespace Match
{
	//-- Desc : position kind sent with a match situation (the scoring number, as PlayerPosition)
	public enum DefensePoitionType : byte
	{
		P = 1,		//!< pitcher
	}
}
