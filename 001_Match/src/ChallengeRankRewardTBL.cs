using System.Collections.Generic;
using UnityEngine;

//============================================================================
// <filename="ChallengeRankRewardTBL.cs">
// <summary> 챌린지 주간 순위 보상 테이블 (grouped by weekly scheduleID; a tier covers ranks min..max) </summary>
// columns : tID, scheduleID, rankType, min, max, (rewardTID, rewardValue) * n
//============================================================================
public class ChallengeRankRewardTBL : Singleton<ChallengeRankRewardTBL>, ITable
{
	private Dictionary<int, List<ChallengeRankData>> dicSchedule; // key : scheduleID
	private int rowCount;

	public ChallengeRankRewardTBL()
	{
		this.dicSchedule = new Dictionary<int, List<ChallengeRankData>>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeRankRewardTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeRankReward");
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
			ChallengeRankData data = new ChallengeRankData();
			int index = 0;
			data.tID = int.Parse(row[index++]);				// 0
			int scheduleID = int.Parse(row[index++]);			// 1
			data.rankType = int.Parse(row[index++]);			// 2
			data.min = int.Parse(row[index++]);				// 3
			data.max = int.Parse(row[index++]);				// 4
			while (index + 1 < row.Length) {					// 5.. : rewardTID, rewardValue
				ChallengeRankReawrd reward = new ChallengeRankReawrd();
				reward.rewardTID = int.Parse(row[index++]);
				reward.rewardValue = int.Parse(row[index++]);
				data.rewardList.Add(reward);
			}

			List<ChallengeRankData> lst = null;
			if (!this.dicSchedule.TryGetValue(scheduleID, out lst)) {
				lst = new List<ChallengeRankData>();
				this.dicSchedule.Add(scheduleID, lst);
			}
			lst.Add(data);
			++this.rowCount;
		}
		tr.Close();
		return true;
	}

	/// <summary> 주간 일정에서 rank 가 든 구간 (min <= rank <= max), 없으면 null </summary>
	public static ChallengeRankData GetData(int scheduleID, int rank)
	{
		List<ChallengeRankData> lst = null;
		if (!Singleton<ChallengeRankRewardTBL>.Inst.dicSchedule.TryGetValue(scheduleID, out lst)) {
			Debug.LogErrorFormat("[TBL] {0} : schedule({1}) is not exists!", Singleton<ChallengeRankRewardTBL>.Inst.ToString(), scheduleID);
			return null;
		}
		return lst.Find(a => a.min <= rank && rank <= a.max);
	}
}
