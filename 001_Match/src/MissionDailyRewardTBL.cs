/*
 * Loads the daily mission reward table and looks rows up by slot number. Each row is a slot number
 * followed by any number of item TID and count pairs, and the pairs go into the row's reward list
 * in file order.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyMissionRewardTBLData
{
	public class RewardItem
	{
		public int itemTID;
		public long itemCount;
	}

	/// <summary>
	/// Starts as an empty list, so a row with no pairs still gives a list that callers can loop
	/// over.
	/// </summary>
	public List<RewardItem> rewardItemList = new List<RewardItem>();
}

//============================================================================
// <filename="MissionDailyRewardTBL.cs">
// <summary> 일일 미션 보상 테이블 (key : UI slot number) </summary>
// columns : slotNum, (itemTID, itemCount) * n    -- a pair with count 0 is an empty slot
//============================================================================
public class MissionDailyRewardTBL : Singleton<MissionDailyRewardTBL>, ITable
{
	private Dictionary<int, DailyMissionRewardTBLData> dicData; // key : slot number

	public MissionDailyRewardTBL()
	{
		this.dicData = new Dictionary<int, DailyMissionRewardTBLData>();
	}

	public override string ToString()
	{
		return string.Format("MissionDailyRewardTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionDailyReward");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Cleared first so that slots missing from a reloaded file do not remain.
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			DailyMissionRewardTBLData data = new DailyMissionRewardTBLData();
			int index = 0;
			int slotNum = int.Parse(row[index++]);					// 0
			// Items are read only while two cells remain. For a row of 6 cells (slot, two pairs,
			// one extra cell), index goes 1, then 3, then 5, and stops because 6 < 6 is false, so
			// the single trailing cell is skipped. Pairs whose count is 0 are still added.
			while (index + 1 < row.Length) {							// 1.. : itemTID, itemCount
				DailyMissionRewardTBLData.RewardItem item = new DailyMissionRewardTBLData.RewardItem();
				item.itemTID = int.Parse(row[index++]);
				item.itemCount = long.Parse(row[index++]);
				data.rewardItemList.Add(item);
			}
			// When a slot number repeats, the later row replaces the earlier one.
			this.dicData[slotNum] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> UI 슬롯 번호로 검색 </summary>
	public static DailyMissionRewardTBLData GetData(int slotNum)
	{
		DailyMissionRewardTBLData data = null;
		// A missing slot logs an error and returns null, so callers must check the result.
		if (!Singleton<MissionDailyRewardTBL>.Inst.dicData.TryGetValue(slotNum, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : slot({1}) is not exists!", Singleton<MissionDailyRewardTBL>.Inst.ToString(), slotNum);
		}
		return data;
	}
}
