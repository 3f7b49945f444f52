using System.Collections.Generic;
using UnityEngine;

public class DailyMissionChangeTBLData
{
	public int moneyType;	// MoneyType
	public int itemCount;	// 0 : free reset
}

//============================================================================
// <filename="MissionDailyChangeTBL.cs">
// <summary> 일일 미션 리셋 비용 테이블 (key : reset count, 1 = first reset of the day) </summary>
// columns : resetCount, moneyType, itemCount
//============================================================================
public class MissionDailyChangeTBL : Singleton<MissionDailyChangeTBL>, ITable
{
	private Dictionary<int, DailyMissionChangeTBLData> dicData; // key : reset count

	/// <summary> 무료 리셋 횟수 (cost 0 rows) </summary>
	public int freeResetCount { get; private set; }
	/// <summary> 유료 리셋 횟수 (cost > 0 rows) </summary>
	public int chargeResetCount { get; private set; }

	public MissionDailyChangeTBL()
	{
		this.dicData = new Dictionary<int, DailyMissionChangeTBLData>();
	}

	public override string ToString()
	{
		return string.Format("MissionDailyChangeTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionDailyChange");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.freeResetCount = 0;
		this.chargeResetCount = 0;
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
			DailyMissionChangeTBLData data = new DailyMissionChangeTBLData();
			int index = 0;
			int resetCount = int.Parse(row[index++]);		// 0
			data.moneyType = int.Parse(row[index++]);		// 1
			data.itemCount = int.Parse(row[index++]);		// 2
			this.dicData[resetCount] = data;
		}
		tr.Close();

		foreach (DailyMissionChangeTBLData data in this.dicData.Values) {
			if (data.itemCount == 0)
				++this.freeResetCount;
			else
				++this.chargeResetCount;
		}
		return true;
	}

	/// <summary> 리셋 횟수로 검색 </summary>
	public static DailyMissionChangeTBLData GetData(int resetCount)
	{
		DailyMissionChangeTBLData data = null;
		if (!Singleton<MissionDailyChangeTBL>.Inst.dicData.TryGetValue(resetCount, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : resetCount({1}) is not exists!", Singleton<MissionDailyChangeTBL>.Inst.ToString(), resetCount);
		}
		return data;
	}
}
