/*
 * Collects one league's batter records, from the regular season or the postseason, and returns
 * them ordered by a chosen stat. RefreshPlayerRecRanking must run first, since it fills both the
 * record list and the per-team game counts that the regulation check in GetBatterRecordRanking
 * reads.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 한 리그의 선수 기록 순위.
	/// </summary>
	public class PlayerRecRanking
	{
		public PlayerRecRanking(TeamManager teamMgr, int league)
		{
			this.teamMgr = teamMgr;
			this.league = league;
			batterRecords = new List<BatterRecord>();
			gameCounts = new Dictionary<int, int>();
		}

		public TeamManager teamMgr { get; private set; }
		public int league { get; private set; }
		public List<BatterRecord> batterRecords { get; private set; }

		Dictionary<int, int> gameCounts;		// teamTID -> 경기 수 (규정 타석용)

		//!< 리그 팀들의 타자 기록을 모은다. 유저 팀은 로스터에 남은 선수만.
		public void RefreshPlayerRecRanking(int userTeamTID, bool isPostSeason)
		{
			batterRecords.Clear();
			gameCounts.Clear();
			if (null == teamMgr)
				return;

			foreach (Team team in teamMgr.teams)
			{
				// Only an exact league match counts here; unlike PlayerPosRanking there is no
				// all-leagues value.
				if (team.league != league)
					continue;
				gameCounts[team.teamTID] = team.gameCount;

				TeamRecordInfo recordInfo = isPostSeason ? team.recordInfoPS : team.recordInfo;
				foreach (BatterRecord record in recordInfo.batterRecords)
				{
					// For the user's team, a record whose uniqueID the roster can't find is left
					// out; when the roster is null all of its records stay.
					if (team.teamTID == userTeamTID && null != team.teamRoster && null == team.teamRoster.FindCard(record.uniqueID))
						continue;
					batterRecords.Add(record);
				}
			}
		}

		//!< type 기록 순 타자 목록.
		public List<BatterRecord> GetBatterRecordRanking(UnitEnum.PlayerRecord type, bool isRegulation, bool isDescending)
		{
			List<BatterRecord> list = new List<BatterRecord>(batterRecords.Count);
			foreach (BatterRecord record in batterRecords)
			{
				int gameCount = 0;
				// A team missing from the map leaves gameCount at 0 for the regulation check.
				gameCounts.TryGetValue(record.teamTID, out gameCount);
				if (isRegulation && !Utility.IsRegulation(record, gameCount))
					continue;
				list.Add(record);
			}

			list.Sort((left, right) =>
			{
				float l = Manage.Record.Utility.GetRecordValue(type, left);
				float r = Manage.Record.Utility.GetRecordValue(type, right);
				return isDescending ? r.CompareTo(l) : l.CompareTo(r);
			});
			return list;
		}
	}
}
