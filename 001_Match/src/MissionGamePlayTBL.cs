/*
 * Loads in-game mission rows keyed by uID, each giving a term type and a target count. GetData
 * returns the row for a uID, or logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionGamePlayData
{
	public Match.InGameMission.TermType type;	//!< 8001 = GAMEPLAY_ATTACK_HIT ...
	public int count;
}

//============================================================================
// <filename="MissionGamePlayTBL.cs">
// <summary> 경기 중 미션 테이블 (key : mission uID) </summary>
// columns : uID, type (InGameMission.TermType), count
//============================================================================
public class MissionGamePlayTBL : Singleton<MissionGamePlayTBL>, ITable
{
	private Dictionary<int, MissionGamePlayData> dicData;

	public MissionGamePlayTBL()
	{
		this.dicData = new Dictionary<int, MissionGamePlayData>();
	}

	public override string ToString()
	{
		return string.Format("MissionGamePlayTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionGamePlay");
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
			MissionGamePlayData data = new MissionGamePlayData();
			int index = 0;
			// Three cells are read per row. A shorter row throws from the array index and a
			// non-number throws from int.Parse; neither is caught here, so the load stops at that
			// row.
			int uID = int.Parse(row[index++]);				// 0
			// The integer is cast to TermType with no range check, so a number with no named
			// member is stored as it is.
			data.type = (Match.InGameMission.TermType)int.Parse(row[index++]);			// 1
			data.count = int.Parse(row[index++]);			// 2
			// When a uID repeats, the later row replaces the earlier one.
			this.dicData[uID] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> 미션 uID 로 검색 </summary>
	public static MissionGamePlayData GetData(int uID)
	{
		MissionGamePlayData data = null;
		// An unknown uID logs an error and returns null.
		if (!Singleton<MissionGamePlayTBL>.Inst.dicData.TryGetValue(uID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : mission({1}) is not exists!", Singleton<MissionGamePlayTBL>.Inst.ToString(), uID);
		}
		return data;
	}
}
