/*
 * Loads the weekly accumulated-record reward table into groups keyed by scheduleID, parsing each
 * row with ParseRow. After loading, each group is sorted by achievementCount in ascending order.
 * GetDatas therefore returns a group's rows of one groupType in ascending achievementCount order.
 */
using System.Collections.Generic;
using UnityEngine;

//============================================================================
// <filename="ChallengeAchievementRewardTBL.cs">
// <summary> 챌린지 주간 누적 기록 보상 테이블 (grouped by weekly scheduleID and groupType) </summary>
// columns : tID, scheduleID, achievementKind, groupType (Challenge.Achievement), achievementCount,
//           (rewardTID, rewardValue) * n
//============================================================================
public class ChallengeAchievementRewardTBL : Singleton<ChallengeAchievementRewardTBL>, ITable
{
	private GroupList<ChallengeAchievementRewardData> lstSchedule = new GroupList<ChallengeAchievementRewardData>("ChallengeAchievementRewardTBL", ParseRow); // key : scheduleID

	public override string ToString()
	{
		return this.lstSchedule.ToString();
	}

	public bool Initialize()
	{
		this.Destroy();
		if (!this.lstSchedule.Load("TBL", "ChallengeAchievementReward")) {
			return false;
		}
		// Sorting here, once per load, is what gives GetDatas its ascending order, and FindAll
		// keeps that order.
		foreach (List<ChallengeAchievementRewardData> lst in this.lstSchedule.Lists) {
			lst.Sort((a, b) => a.achievementCount.CompareTo(b.achievementCount));
		}
		return true;
	}

	public void Destroy()
	{
		this.lstSchedule.Clear();
	}

	private static ChallengeAchievementRewardData ParseRow(string[] row, out int scheduleID)
	{
		ChallengeAchievementRewardData data = new ChallengeAchievementRewardData();
		int index = 0;
		data.tID = int.Parse(row[index++]);					// 0
		scheduleID = int.Parse(row[index++]);				// 1
		data.achievementKind = int.Parse(row[index++]);		// 2
		data.groupType = int.Parse(row[index++]);				// 3
		data.achievementCount = int.Parse(row[index++]);		// 4
		// Rewards are read in pairs while two columns remain. A 9-column row gives pairs at 5-6
		// and 7-8, while an 8-column row gives one pair and leaves column 7 unread.
		while (index + 1 < row.Length) {						// 5.. : rewardTID, rewardValue
			ChallengeAchievementReward reward = new ChallengeAchievementReward();
			reward.rewardTID = int.Parse(row[index++]);
			reward.rewardValue = int.Parse(row[index++]);
			data.rewardList.Add(reward);
		}
		return data;
	}

	/// <summary> 주간 일정과 보상 종류 (Challenge.Achievement) 의 보상 목록 (achievementCount 순), 없으면 null </summary>
	public static List<ChallengeAchievementRewardData> GetDatas(int scheduleID, int groupType)
	{
		List<ChallengeAchievementRewardData> lst = Singleton<ChallengeAchievementRewardTBL>.Inst.lstSchedule.GetList(scheduleID, "schedule");
		if (lst == null) {
			return null;
		}
		// A schedule that has rows but none of this groupType yields an empty list, not null. Null
		// only means the schedule has no group at all.
		return lst.FindAll(a => a.groupType == groupType);
	}
}
