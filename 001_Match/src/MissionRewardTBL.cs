using System.Collections.Generic;
using UnityEngine;

// No member of a mission reward is read by the callers yet (GrowthBase only hands the row on).
public class MissionRewardData
{
}

//============================================================================
// <filename="MissionRewardTBL.cs">
// <summary> 미션 보상 테이블 (key : reward TID) </summary>
// columns : rewardTID
//============================================================================
public class MissionRewardTBL : Singleton<MissionRewardTBL>, ITable
{
	private Dictionary<int, MissionRewardData> dicData;

	public MissionRewardTBL()
	{
		this.dicData = new Dictionary<int, MissionRewardData>();
	}

	public override string ToString()
	{
		return string.Format("MissionRewardTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionReward");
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
			MissionRewardData data = new MissionRewardData();
			int index = 0;
			int rewardTID = int.Parse(row[index++]);		// 0
			this.dicData[rewardTID] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> 보상 TID 로 검색 </summary>
	public static MissionRewardData GetData(int rewardTID)
	{
		MissionRewardData data = null;
		if (!Singleton<MissionRewardTBL>.Inst.dicData.TryGetValue(rewardTID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : reward({1}) is not exists!", Singleton<MissionRewardTBL>.Inst.ToString(), rewardTID);
		}
		return data;
	}
}
