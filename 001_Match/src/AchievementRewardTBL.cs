/*
 * Reads the achievement rewards from TBL/AchievementReward into a dictionary keyed by reward TID,
 * each entry a list of item and count pairs. Initialize fills it, GetData looks a TID up and logs
 * an error when it is missing, and Destroy empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementRewardTBLData
{
	public class RewardData
	{
		public int rewardItemTID;
		public long rewardCount;
	}

	public List<RewardData> lstRewardDatas = new List<RewardData>();
}

//============================================================================
// <filename="AchievementRewardTBL.cs">
// <summary> 업적 보상 테이블 (key : reward TID) </summary>
// columns : rewardTID, (rewardItemTID, rewardCount) * n
//============================================================================
public class AchievementRewardTBL : Singleton<AchievementRewardTBL>, ITable
{
	private Dictionary<int, AchievementRewardTBLData> dicData;

	public AchievementRewardTBL()
	{
		this.dicData = new Dictionary<int, AchievementRewardTBLData>();
	}

	public override string ToString()
	{
		return string.Format("AchievementRewardTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "AchievementReward");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			AchievementRewardTBLData data = new AchievementRewardTBLData();
			int index = 0;
			int rewardTID = int.Parse(row[index++]);				// 0
			// Only whole pairs are taken: a row of 6 columns gives pairs from columns 1-2 and 3-4,
			// and column 5 is left over; a row of only the TID gives an empty list.
			while (index + 1 < row.Length) {						// 1.. : rewardItemTID, rewardCount
				AchievementRewardTBLData.RewardData reward = new AchievementRewardTBLData.RewardData();
				reward.rewardItemTID = int.Parse(row[index++]);
				reward.rewardCount = long.Parse(row[index++]);
				data.lstRewardDatas.Add(reward);
			}
			// Indexer assignment, so a repeated reward TID replaces the earlier row instead of
			// throwing as Add would.
			this.dicData[rewardTID] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> 보상 TID 로 검색 </summary>
	public static AchievementRewardTBLData GetData(int rewardTID)
	{
		// Null is returned after the error log when the TID is absent, so callers check the
		// result.
		AchievementRewardTBLData data = null;
		if (!Singleton<AchievementRewardTBL>.Inst.dicData.TryGetValue(rewardTID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : reward({1}) is not exists!", Singleton<AchievementRewardTBL>.Inst.ToString(), rewardTID);
		}
		return data;
	}
}
