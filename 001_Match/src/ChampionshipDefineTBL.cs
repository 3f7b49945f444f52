/*
 * Loads named integer constants, stored as key and value pairs where each key is a
 * ChampionshipDefineData value, and refuses a table that lacks any of them. GetData casts the enum
 * to its int key and returns the stored value.
 */
using System.Collections.Generic;
using UnityEngine;

//============================================================================
// <filename="ChampionshipDefineTBL.cs">
// <summary> 챔피언십 상수 테이블 (key : ChampionshipDefineData value, every one of 0..Max-1 once) </summary>
// columns : ChampionshipDefineData, value
//============================================================================
public class ChampionshipDefineTBL : Singleton<ChampionshipDefineTBL>, ITable
{
	private Dictionary<int, int> dicData; // key : (int)ChampionshipDefineData

	public ChampionshipDefineTBL()
	{
		this.dicData = new Dictionary<int, int>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipDefineTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipDefine");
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
			int index = 0;
			int key = int.Parse(row[index++]);			// 0
			int value = int.Parse(row[index++]);		// 1
			this.dicData[key] = value;
		}
		tr.Close();

		// Every define from 0 to Max-1 must be present; at the first gap the define is logged, the
		// whole table is cleared and Initialize returns false. Keys at or above Max are kept
		// without complaint.
		for (int i = 0; i < (int)ChampionshipDefineData.Max; ++i) {
			if (!this.dicData.ContainsKey(i)) {
				Debug.LogErrorFormat("[TBL] {0} : define({1}) is missing!", this.ToString(), (ChampionshipDefineData)i);
				this.dicData.Clear();
				return false;
			}
		}
		return true;
	}

	public static int GetData(ChampionshipDefineData define)
	{
		int value = 0;
		if (!Singleton<ChampionshipDefineTBL>.Inst.dicData.TryGetValue((int)define, out value)) {
			Debug.LogErrorFormat("[TBL] {0} : define({1}) find failed!", Singleton<ChampionshipDefineTBL>.Inst.ToString(), define);
		}
		// On a miss TryGetValue leaves value at 0, so an unloaded define reads as 0 and only the
		// logged error tells it apart.
		return value;
	}
}
