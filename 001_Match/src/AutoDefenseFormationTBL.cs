/*
 * Loads the automatic defensive shift rows from the TBL/AutoDefenseFormation table into a
 * singleton, keeping each row both in a TID dictionary for lookup and in a list. Initialize must
 * run before the static getters, which read whatever the singleton instance holds and see nothing
 * until loading succeeds. Parsing is strict: a short row, a non-integer field or a repeated TID
 * throws out of Initialize instead of returning false.
 */
using System.Collections.Generic;
using UnityEngine;

//-- Desc : one automatic defensive shift: when the game state lies in every range (all inclusive) and the runner flags
//          hold (1 = exactly that base occupancy, other values = no limit), the defense shifts to formationGroupTID
//          (a group of DefenseFormationTBL). The matching row with the lowest TID wins.
public class AutoFormationData
{
	public int TID;
	public int formationGroupTID;
	public int scoreMin;
	public int scoreMax;
	public int inningMin;
	public int inningMax;
	public int outCountMin;
	public int outCountMax;
	public int strikeCountMin;
	public int strikeCountMax;
	public int ballCountMin;
	public int ballCountMax;
	public int runnerEmpty;
	public int runner1B;
	public int runner2B;
	public int runner3B;
	public int runner1B2B;
	public int runner1B3B;
	public int runner2B3B;
	public int runnerFull;
}

//-- Desc : the automatic defensive shifts
//          Row: TID,formationGroupTID,scoreMin,scoreMax,inningMin,inningMax,outCountMin,outCountMax,strikeCountMin,strikeCountMax,
//               ballCountMin,ballCountMax,runnerEmpty,runner1B,runner2B,runner3B,runner1B2B,runner1B3B,runner2B3B,runnerFull
public class AutoDefenseFormationTBL : Singleton<AutoDefenseFormationTBL>, ITable
{
	/// <summary>
	/// Serves GetFormationData; a repeated TID makes Add throw ArgumentException while loading.
	/// </summary>
	private Dictionary<int, AutoFormationData> dicData = new Dictionary<int, AutoFormationData>();
	/// <summary>
	/// The same rows in file order, not sorted by TID.
	/// </summary>
	private List<AutoFormationData> listData = new List<AutoFormationData>();

	public override string ToString()
	{
		return string.Format("AutoDefenseFormationTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "AutoDefenseFormation");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.listData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Clearing first makes a reload replace the rows rather than append to them, and leaves
		// both collections empty if Open then fails.
		Destroy();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			// Fields are read strictly in header order; a row with fewer than 20 fields throws
			// IndexOutOfRangeException, while extra fields are ignored.
			int index = 0;
			AutoFormationData data = new AutoFormationData();
			data.TID = int.Parse(words[index++]);
			data.formationGroupTID = int.Parse(words[index++]);
			data.scoreMin = int.Parse(words[index++]);
			data.scoreMax = int.Parse(words[index++]);
			data.inningMin = int.Parse(words[index++]);
			data.inningMax = int.Parse(words[index++]);
			data.outCountMin = int.Parse(words[index++]);
			data.outCountMax = int.Parse(words[index++]);
			data.strikeCountMin = int.Parse(words[index++]);
			data.strikeCountMax = int.Parse(words[index++]);
			data.ballCountMin = int.Parse(words[index++]);
			data.ballCountMax = int.Parse(words[index++]);
			data.runnerEmpty = int.Parse(words[index++]);
			data.runner1B = int.Parse(words[index++]);
			data.runner2B = int.Parse(words[index++]);
			data.runner3B = int.Parse(words[index++]);
			data.runner1B2B = int.Parse(words[index++]);
			data.runner1B3B = int.Parse(words[index++]);
			data.runner2B3B = int.Parse(words[index++]);
			data.runnerFull = int.Parse(words[index++]);

			this.dicData.Add(data.TID, data);
			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	public static List<AutoFormationData> GetDataList()
	{
		// Returns the table's own list, so any change a caller makes to it changes the table.
		return Singleton<AutoDefenseFormationTBL>.Inst.listData;
	}

	public static AutoFormationData GetFormationData(int TID)
	{
		AutoFormationData data = null;
		// A missing TID logs an error and returns null, so callers must check the result.
		if (!Singleton<AutoDefenseFormationTBL>.Inst.dicData.TryGetValue(TID, out data))
		{
			Debug.LogErrorFormat("[TBL] {0} : formation({1}) is not exists!", Singleton<AutoDefenseFormationTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
