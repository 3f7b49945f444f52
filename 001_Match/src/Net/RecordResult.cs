namespace Net
{
	//-- Desc : a team's result in a match as the server counts it (the same numbers as Match.GameResult Win / Lose / Draw)
	public enum RecordResult : byte
	{
		Win = 1,
		Losee = 2,
		Draw = 3,
	}
}
