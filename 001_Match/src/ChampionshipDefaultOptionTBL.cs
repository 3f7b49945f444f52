/*
 * Loads the four option TIDs a new room starts with into a dictionary on the singleton, one row
 * per championship type. GetDataByChampionshipType returns that row, or logs an error and returns
 * null. Each TID names a row in the player type, inning, entry or cost option table, and this
 * class does not check that those rows exist.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Championship
{
	public class ChampionshipDefaultOptionData
	{
		public int playerOptionTID;	// ChampionshipPlayerTypeOptionTBL
		public int inningOptionTID;	// ChampionshipInningOptionTBL
		public int entryOptionTID;	// ChampionshipEntryOptionTBL
		public int costOptionTID;	// ChampionshipCostOptionTBL
	}

	//============================================================================
	// <filename="ChampionshipDefaultOptionTBL.cs">
	// <summary> 챔피언십 방 만들기 기본 옵션 (key : championship type) </summary>
	// columns : championshipType, playerOptionTID, inningOptionTID, entryOptionTID, costOptionTID
	//============================================================================
	public class ChampionshipDefaultOptionTBL : Singleton<ChampionshipDefaultOptionTBL>, ITable
	{
		private Dictionary<int, ChampionshipDefaultOptionData> dicData; // key : championship type

		public ChampionshipDefaultOptionTBL()
		{
			this.dicData = new Dictionary<int, ChampionshipDefaultOptionData>();
		}

		public override string ToString()
		{
			return string.Format("ChampionshipDefaultOptionTBL({0})", this.dicData.Count);
		}

		public bool Initialize()
		{
			return this.LoadData("TBL", "ChampionshipDefaultOption");
		}

		public void Destroy()
		{
			this.dicData.Clear();
		}

		private bool LoadData(string path, string file)
		{
			// Cleared first, so a reload replaces the rows and a failed Open leaves the table
			// empty.
			this.dicData.Clear();

			TableReader tr = new TableReader();
			if (!tr.Open(path, file)) {
				return false;
			}
			int version;
			tr.ReadVersion(out version);

			string[] row;
			while (tr.ReadLine(out row)) {
				ChampionshipDefaultOptionData data = new ChampionshipDefaultOptionData();
				int index = 0;
				// Column 0 is the key, and the four TIDs follow in player, inning, entry and cost
				// order; a short or non-numeric row throws.
				int championshipType = int.Parse(row[index++]);		// 0
				data.playerOptionTID = int.Parse(row[index++]);		// 1
				data.inningOptionTID = int.Parse(row[index++]);		// 2
				data.entryOptionTID = int.Parse(row[index++]);			// 3
				data.costOptionTID = int.Parse(row[index++]);			// 4
				// A repeated type overwrites the earlier row.
				this.dicData[championshipType] = data;
			}
			tr.Close();
			return true;
		}

		public static ChampionshipDefaultOptionData GetDataByChampionshipType(int championshipType)
		{
			ChampionshipDefaultOptionData data = null;
			// Before Initialize, or for a type with no row, this logs an error and returns null.
			if (!Singleton<ChampionshipDefaultOptionTBL>.Inst.dicData.TryGetValue(championshipType, out data)) {
				Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Singleton<ChampionshipDefaultOptionTBL>.Inst.ToString(), championshipType);
			}
			return data;
		}
	}
}
