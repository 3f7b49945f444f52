/*
 * Loads daily mission rows, which carry only a TID, into a dictionary keyed by that TID. GetData
 * looks a row up through the singleton and logs an error and returns null when it is absent, so
 * lookups succeed only after Initialize has loaded the file.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyMissionTBLData
{
	public int TID;
}

//============================================================================
// <filename="MissionDailyTBL.cs">
// <summary> 일일 미션 테이블 (key : mission TID) </summary>
// columns : TID
//============================================================================
public class MissionDailyTBL : Singleton<MissionDailyTBL>, ITable
{
	private Dictionary<int, DailyMissionTBLData> dicData;

	public MissionDailyTBL()
	{
		this.dicData = new Dictionary<int, DailyMissionTBLData>();
	}

	public override string ToString()
	{
		return string.Format("MissionDailyTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionDaily");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Clearing first lets Initialize be called again to reload the table.
		this.dicData.Clear();

		TableReader tr = new TableReader();
		// If the file does not open, false is returned and the table is left empty.
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			DailyMissionTBLData data = new DailyMissionTBLData();
			int index = 0;
			data.TID = int.Parse(row[index++]);		// 0
			// When a TID repeats, the last row read is kept.
			this.dicData[data.TID] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> 미션 TID 로 검색 </summary>
	public static DailyMissionTBLData GetData(int TID)
	{
		DailyMissionTBLData data = null;
		if (!Singleton<MissionDailyTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : mission({1}) is not exists!", Singleton<MissionDailyTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
