namespace MyClub
{
	//-- Desc : one side of a versus match, or one line of the user ranking: the user, the team and its start pitcher, the rank
	public class VersusMatchTeam
	{
		public int			userKey;			//!< account id
		public string		name;
		public int			teamTID;
		public int			teamGroupTID;
		public int			emblem;				//!< emblem TID
		public int			pitcherIdx;			//!< start pitcher order
		public PlayerBase	pitcher;			//!< start pitcher
		public VersusRank	rank = new VersusRank();

		//-- higher rank (smaller number) first; rank 0 (no rank) last
		public static int CompareByRank(VersusMatchTeam l, VersusMatchTeam r)
		{
			int lRank = (l.rank.rank <= 0) ? int.MaxValue : l.rank.rank;
			int rRank = (r.rank.rank <= 0) ? int.MaxValue : r.rank.rank;
			return lRank.CompareTo(rRank);
		}
	}
}
