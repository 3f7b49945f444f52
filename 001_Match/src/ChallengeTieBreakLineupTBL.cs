/*
 * Loads the tie-break lineup table, one player per row, and groups the rows by lineupTID into
 * lineups that GetTeamData returns. Each lineup's teamTID is taken from its first row, and later
 * rows of the same lineup only add players. Players keep file order and are not sorted by
 * lineupIndex. A missing lineup is logged as an error and returned as null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeTieBreakLineupPlayer
{
	public int lineupIndex;
	public int position;		// PlayerPosition
	public int cardTID;			// PlayerTBL
	public int conditionTID;
}

public class ChallengeTieBreakLineupData
{
	public int teamTID;
	public List<ChallengeTieBreakLineupPlayer> players = new List<ChallengeTieBreakLineupPlayer>();
}

//============================================================================
// <filename="ChallengeTieBreakLineupTBL.cs">
// <summary> 챌린지 승부치기 라인업 테이블 (one row per player, grouped by lineupTID) </summary>
// columns : lineupTID, teamTID, lineupIndex, position, cardTID, conditionTID
//============================================================================
public class ChallengeTieBreakLineupTBL : Singleton<ChallengeTieBreakLineupTBL>, ITable
{
	/// <summary>
	/// The number of rows per lineup is its player count, while dicData.Count, shown by ToString,
	/// is the number of lineups.
	/// </summary>
	private Dictionary<int, ChallengeTieBreakLineupData> dicData; // key : lineupTID

	public ChallengeTieBreakLineupTBL()
	{
		this.dicData = new Dictionary<int, ChallengeTieBreakLineupData>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeTieBreakLineupTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeTieBreakLineup");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Clearing first lets Initialize reload without appending players to old lineups.
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChallengeTieBreakLineupPlayer player = new ChallengeTieBreakLineupPlayer();
			int index = 0;
			int lineupTID = int.Parse(row[index++]);				// 0
			int teamTID = int.Parse(row[index++]);					// 1
			player.lineupIndex = int.Parse(row[index++]);			// 2
			player.position = int.Parse(row[index++]);				// 3
			player.cardTID = int.Parse(row[index++]);				// 4
			player.conditionTID = int.Parse(row[index++]);			// 5

			ChallengeTieBreakLineupData data = null;
			// Example: rows (7, 100, ...) then (7, 200, ...) make one lineup 7 with teamTID 100
			// and two players.
			if (!this.dicData.TryGetValue(lineupTID, out data)) {
				data = new ChallengeTieBreakLineupData();
				data.teamTID = teamTID;
				this.dicData.Add(lineupTID, data);
			}
			data.players.Add(player);
		}
		tr.Close();
		return true;
	}

	/// <summary> 라인업 TID 로 검색 </summary>
	public static ChallengeTieBreakLineupData GetTeamData(int lineupTID)
	{
		ChallengeTieBreakLineupData data = null;
		// Every call goes through the singleton instance, so it sees whatever the last Initialize
		// loaded.
		if (!Singleton<ChallengeTieBreakLineupTBL>.Inst.dicData.TryGetValue(lineupTID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : lineup({1}) is not exists!", Singleton<ChallengeTieBreakLineupTBL>.Inst.ToString(), lineupTID);
		}
		return data;
	}
}
