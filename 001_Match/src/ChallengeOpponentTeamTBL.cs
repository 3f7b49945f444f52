/*
 * Loads the opponent team table into lists keyed by opponentTeamType, each list keeping the file
 * order of its rows, and answers lookups by type. LoadData clears earlier data first, so
 * Initialize can be called again without duplicating rows. GetData logs an error and returns null
 * for an unknown type.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeOpponentTeamData
{
	public int difficults;	// difficulty of this opponent
	public int lineupTID;	// ChallengeTieBreakLineupTBL
}

//============================================================================
// <filename="ChallengeOpponentTeamTBL.cs">
// <summary> 챌린지 상대팀 테이블 (grouped by opponentTeamType, in file order) </summary>
// columns : TID, opponentTeamType, difficults, lineupTID
//============================================================================
public class ChallengeOpponentTeamTBL : Singleton<ChallengeOpponentTeamTBL>, ITable
{
	private Dictionary<int, List<ChallengeOpponentTeamData>> dicType; // key : opponentTeamType
	/// <summary>
	/// Total rows loaded across all types, used only by ToString.
	/// </summary>
	private int rowCount;

	public ChallengeOpponentTeamTBL()
	{
		this.dicType = new Dictionary<int, List<ChallengeOpponentTeamData>>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeOpponentTeamTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeOpponentTeam");
	}

	public void Destroy()
	{
		this.dicType.Clear();
		this.rowCount = 0;
	}

	private bool LoadData(string path, string file)
	{
		// Clearing first also resets rowCount, so a reload starts counting from zero.
		this.Destroy();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChallengeOpponentTeamData data = new ChallengeOpponentTeamData();
			int index = 0;
			// Column 0 (TID) is skipped and not stored, so an opponent is known only by its type
			// and its place in that type's list.
			index++;												// 0 : TID
			int opponentTeamType = int.Parse(row[index++]);		// 1
			data.difficults = int.Parse(row[index++]);				// 2
			data.lineupTID = int.Parse(row[index++]);				// 3

			List<ChallengeOpponentTeamData> lst = null;
			// A type's list is created on its first row, so every stored list has at least one
			// entry.
			if (!this.dicType.TryGetValue(opponentTeamType, out lst)) {
				lst = new List<ChallengeOpponentTeamData>();
				this.dicType.Add(opponentTeamType, lst);
			}
			lst.Add(data);
			++this.rowCount;
		}
		tr.Close();
		return true;
	}

	/// <summary> 상대팀 종류의 목록, 없으면 null </summary>
	public static List<ChallengeOpponentTeamData> GetData(int opponentTeamType)
	{
		List<ChallengeOpponentTeamData> lst = null;
		if (!Singleton<ChallengeOpponentTeamTBL>.Inst.dicType.TryGetValue(opponentTeamType, out lst)) {
			Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Singleton<ChallengeOpponentTeamTBL>.Inst.ToString(), opponentTeamType);
		}
		return lst;
	}
}
