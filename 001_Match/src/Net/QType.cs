namespace QuickMatch
{
	//-- Desc : queue type of a match request (FriendVersusInfo.matchQType, sent as a byte): 1 is the invite of a
	//          vs-user quick match, 2 the invite of a friend match
	public static class QType
	{
		public const byte QMatch = 0;
		public const byte Ranking = 1;
		public const byte MyClub = 3;
		public const byte MyClub_vsHuman = 4;
	}
}
