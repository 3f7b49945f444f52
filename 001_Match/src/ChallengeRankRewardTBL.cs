using System.Collections.Generic;
using UnityEngine;

//============================================================================
// <filename="ChallengeRankRewardTBL.cs">
// <summary> 챌린지 주간 순위 보상 테이블 (grouped by weekly scheduleID; a tier covers ranks min..max) </summary>
// columns : tID, scheduleID, rankType, min, max, (rewardTID, rewardValue) * n
//============================================================================
public class ChallengeRankRewardTBL : Singleton<ChallengeRankRewardTBL>, ITable
{
	private GroupList<ChallengeRankData> lstSchedule = new GroupList<ChallengeRankData>("ChallengeRankRewardTBL", ParseRow); // key : scheduleID

	public override string ToString()
	{
		return this.lstSchedule.ToString();
	}

	public bool Initialize()
	{
		this.Destroy();
		return this.lstSchedule.Load("TBL", "ChallengeRankReward");
	}

	public void Destroy()
	{
		this.lstSchedule.Clear();
	}

	private static ChallengeRankData ParseRow(string[] row, out int scheduleID)
	{
		ChallengeRankData data = new ChallengeRankData();
		int index = 0;
		data.tID = int.Parse(row[index++]);				// 0
		scheduleID = int.Parse(row[index++]);			// 1
		data.rankType = int.Parse(row[index++]);			// 2
		data.min = int.Parse(row[index++]);				// 3
		data.max = int.Parse(row[index++]);				// 4
		while (index + 1 < row.Length) {					// 5.. : rewardTID, rewardValue
			ChallengeRankReawrd reward = new ChallengeRankReawrd();
			reward.rewardTID = int.Parse(row[index++]);
			reward.rewardValue = int.Parse(row[index++]);
			data.rewardList.Add(reward);
		}
		return data;
	}

	/// <summary> 주간 일정에서 rank 가 든 구간 (min <= rank <= max), 없으면 null </summary>
	public static ChallengeRankData GetData(int scheduleID, int rank)
	{
		List<ChallengeRankData> lst = Singleton<ChallengeRankRewardTBL>.Inst.lstSchedule.GetList(scheduleID, "schedule");
		if (lst == null) {
			return null;
		}
		return lst.Find(a => a.min <= rank && rank <= a.max);
	}
}
