/*
 * Loads the growth mission table into one list per season (group TID) and looks lists up by season
 * through the shared singleton instance. Initialize must run before GetList. Each row carries its
 * season in column 1, and that value is used only as the dictionary key. rowCount totals rows
 * across all seasons and appears in ToString and in the lookup error log.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionGrowData
{
	public int tID;
	public int orderBy;		// 1.. within the season
	public int titleID;		// string, formatted with count
	public int descID;		// string
	public int count;		// clear count
	public int rewardTID;	// MissionRewardTBL
}

//============================================================================
// <filename="MissionGrowTBL.cs">
// <summary> 성장 미션 테이블 (grouped by season : MissionGrowGroupTBL tID) </summary>
// columns : tID, groupTID, orderBy, titleID, descID, count, rewardTID
//============================================================================
public class MissionGrowTBL : Singleton<MissionGrowTBL>, ITable
{
	/// <summary>
	/// Rows keep the file's order within each list; nothing here sorts them by orderBy.
	/// </summary>
	private Dictionary<int, List<MissionGrowData>> dicGroup; // key : groupTID (season)
	private int rowCount;

	public MissionGrowTBL()
	{
		this.dicGroup = new Dictionary<int, List<MissionGrowData>>();
	}

	public override string ToString()
	{
		return string.Format("MissionGrowTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MissionGrow");
	}

	public void Destroy()
	{
		this.dicGroup.Clear();
		this.rowCount = 0;
	}

	private bool LoadData(string path, string file)
	{
		// Clears first so that a second Initialize does not append duplicate rows or double
		// rowCount.
		this.Destroy();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			MissionGrowData data = new MissionGrowData();
			int index = 0;
			// Columns are read in a fixed order, so a row needs at least seven numeric cells; a
			// short row or a non-number throws out of LoadData.
			data.tID = int.Parse(row[index++]);				// 0
			// groupTID is not stored on MissionGrowData.
			int groupTID = int.Parse(row[index++]);			// 1
			data.orderBy = int.Parse(row[index++]);			// 2
			data.titleID = int.Parse(row[index++]);			// 3
			data.descID = int.Parse(row[index++]);			// 4
			data.count = int.Parse(row[index++]);			// 5
			data.rewardTID = int.Parse(row[index++]);		// 6

			List<MissionGrowData> lst = null;
			// The first row of a season creates its list. For example, rows with groups 1, 1 and 2
			// give lists of 2 and 1 rows, and rowCount 3.
			if (!this.dicGroup.TryGetValue(groupTID, out lst)) {
				lst = new List<MissionGrowData>();
				this.dicGroup.Add(groupTID, lst);
			}
			lst.Add(data);
			++this.rowCount;
		}
		tr.Close();
		return true;
	}

	/// <summary> 시즌(group) 의 미션 목록, 없으면 null </summary>
	public static List<MissionGrowData> GetList(int groupTID)
	{
		List<MissionGrowData> lst = null;
		if (!Singleton<MissionGrowTBL>.Inst.dicGroup.TryGetValue(groupTID, out lst)) {
			// An unknown season logs an error and returns null, so callers must check for null.
			Debug.LogErrorFormat("[TBL] {0} : group({1}) is not exists!", Singleton<MissionGrowTBL>.Inst.ToString(), groupTID);
		}
		return lst;
	}
}
