namespace QuickMatch
{
	//-- Desc : kind of game a matching (E_MATCH_MATCHING) found; it decides which game server connection is made
	public enum GameType : byte
	{
		QuickMatch,
		Friend,
		Ranking,
		MyClub,
	}
}
