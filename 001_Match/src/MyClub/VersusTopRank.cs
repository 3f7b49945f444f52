using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : a page of a versus player ranking: which versus type and record, pitchers or batters, and its lines
	public class VersusTopRank
	{
		public byte		versusType;
		public byte		recordType;
		public bool		isPitcher;
		public List<VersusTopRankInfo> lstInfo { get; private set; }

		public VersusTopRank()
		{
			lstInfo = new List<VersusTopRankInfo>();
		}

		public void Add(VersusTopRankInfo info)
		{
			if (info != null)
				lstInfo.Add(info);
		}

		public void SortByRank()
		{
			lstInfo.Sort((l, r) => l.rank.CompareTo(r.rank));
		}
	}
}
