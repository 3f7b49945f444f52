/*
 * Creates one PlayerRecRanking per distinct league among the teams, in the order each league first
 * appears: leagues 1, 2, 1 give rankings for 1 and 2. The rankings hold no records until each one
 * is refreshed.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 리그별 선수 기록 순위 모음.
	/// </summary>
	public class PlayerRecRankingEx
	{
		public PlayerRecRankingEx(TeamManager teamMgr)
		{
			rankings = new List<PlayerRecRanking>();
			foreach (Team team in teamMgr.teams)
			{
				bool isExists = false;
				foreach (PlayerRecRanking ranking in rankings)
				{
					if (ranking.league == team.league)
					{
						isExists = true;
						break;
					}
				}
				if (!isExists)
					rankings.Add(new PlayerRecRanking(teamMgr, team.league));
			}
		}

		public List<PlayerRecRanking> rankings { get; private set; }
		public int leagueCount { get { return rankings.Count; } }

		public PlayerRecRanking this[int index]
		{
			// Out-of-range indexes return null instead of throwing.
			get { return (0 <= index && index < rankings.Count) ? rankings[index] : null; }
		}
	}
}
