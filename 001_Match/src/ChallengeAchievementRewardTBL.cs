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
	private Dictionary<int, List<ChallengeAchievementRewardData>> dicSchedule; // key : scheduleID
	private int rowCount;

	public ChallengeAchievementRewardTBL()
	{
		this.dicSchedule = new Dictionary<int, List<ChallengeAchievementRewardData>>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeAchievementRewardTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeAchievementReward");
	}

	public void Destroy()
	{
		this.dicSchedule.Clear();
		this.rowCount = 0;
	}

	private bool LoadData(string path, string file)
	{
		this.Destroy();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChallengeAchievementRewardData data = new ChallengeAchievementRewardData();
			int index = 0;
			data.tID = int.Parse(row[index++]);					// 0
			int scheduleID = int.Parse(row[index++]);				// 1
			data.achievementKind = int.Parse(row[index++]);		// 2
			data.groupType = int.Parse(row[index++]);				// 3
			data.achievementCount = int.Parse(row[index++]);		// 4
			while (index + 1 < row.Length) {						// 5.. : rewardTID, rewardValue
				ChallengeAchievementReward reward = new ChallengeAchievementReward();
				reward.rewardTID = int.Parse(row[index++]);
				reward.rewardValue = int.Parse(row[index++]);
				data.rewardList.Add(reward);
			}

			List<ChallengeAchievementRewardData> lst = null;
			if (!this.dicSchedule.TryGetValue(scheduleID, out lst)) {
				lst = new List<ChallengeAchievementRewardData>();
				this.dicSchedule.Add(scheduleID, lst);
			}
			lst.Add(data);
			++this.rowCount;
		}
		tr.Close();

		foreach (List<ChallengeAchievementRewardData> lst in this.dicSchedule.Values) {
			lst.Sort((a, b) => a.achievementCount.CompareTo(b.achievementCount));
		}
		return true;
	}

	/// <summary> 주간 일정과 보상 종류 (Challenge.Achievement) 의 보상 목록 (achievementCount 순), 없으면 null </summary>
	public static List<ChallengeAchievementRewardData> GetDatas(int scheduleID, int groupType)
	{
		List<ChallengeAchievementRewardData> lst = null;
		if (!Singleton<ChallengeAchievementRewardTBL>.Inst.dicSchedule.TryGetValue(scheduleID, out lst)) {
			Debug.LogErrorFormat("[TBL] {0} : schedule({1}) is not exists!", Singleton<ChallengeAchievementRewardTBL>.Inst.ToString(), scheduleID);
			return null;
		}
		return lst.FindAll(a => a.groupType == groupType);
	}
}
