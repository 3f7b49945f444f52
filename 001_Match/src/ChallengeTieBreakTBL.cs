/*
 * Reads the tie-break table through TableReader into a dictionary keyed by the mode number, one
 * ChallengeTieBreakData per row, and answers lookups with the static GetData on the singleton.
 * Initialize has to run first; before it, after Destroy or after a failed Open, every lookup
 * misses, logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeTieBreakData
{
	public int nameID;				// string
	public int opponentTeamType;	// ChallengeOpponentTeamTBL
	public int recommendTeamType;
}

//============================================================================
// <filename="ChallengeTieBreakTBL.cs">
// <summary> 챌린지 승부치기 테이블 (key : Challenge.Mode value, 1 = Daily, 2 = Weekly) </summary>
// columns : mode, nameID, opponentTeamType, recommendTeamType
//============================================================================
public class ChallengeTieBreakTBL : Singleton<ChallengeTieBreakTBL>, ITable
{
	private Dictionary<int, ChallengeTieBreakData> dicData; // key : (int)Challenge.Mode

	public ChallengeTieBreakTBL()
	{
		this.dicData = new Dictionary<int, ChallengeTieBreakData>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeTieBreakTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeTieBreak");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Clearing first makes a second Initialize replace the rows instead of merging with them.
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChallengeTieBreakData data = new ChallengeTieBreakData();
			int index = 0;
			// int.Parse throws on a cell that is not a number, and a row shorter than four cells
			// throws on indexing; either ends the load with an exception.
			int mode = int.Parse(row[index++]);					// 0
			data.nameID = int.Parse(row[index++]);					// 1
			data.opponentTeamType = int.Parse(row[index++]);		// 2
			data.recommendTeamType = int.Parse(row[index++]);		// 3
			// The indexer is used, not Add, so a repeated mode keeps the last row read instead of
			// throwing.
			this.dicData[mode] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> 모드로 검색. The callers pass a Challenge.Mode; the key is its numeric value. </summary>
	public static ChallengeTieBreakData GetData(Enum mode)
	{
		int key = Convert.ToInt32(mode);
		ChallengeTieBreakData data = null;
		if (!Singleton<ChallengeTieBreakTBL>.Inst.dicData.TryGetValue(key, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : mode({1}) is not exists!", Singleton<ChallengeTieBreakTBL>.Inst.ToString(), mode);
		}
		return data;
	}
}
