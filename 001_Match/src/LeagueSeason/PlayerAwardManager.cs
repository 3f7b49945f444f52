using System.Collections.Generic;

namespace LeagueSeason
{
	//-- Desc : the season's player awards, by award type; the season end sends the winners up to a ranking
	public class PlayerAwardManager
	{
		readonly List<PlayerAwardInfo> awards = new List<PlayerAwardInfo>();

		public void Add(PlayerAwardInfo info)
		{
			if (null != info && info.isValid)
				awards.Add(info);
		}

		public void Clear()
		{
			awards.Clear();
		}

		//!< 순위가 maxRanking 이내인 수상자를 모은다
		public bool GatherAwardPlayers(out List<PlayerAwardInfo> list, int maxRanking)
		{
			list = awards.FindAll(a => a.ranking <= maxRanking);
			return 0 < list.Count;
		}
	}
}
