/*
 * Loads the entry count options through a KeyedList that is given the static ParseRow. Each option
 * holds a minimum and maximum entry count and a number of tournament rounds. lst exposes the
 * KeyedList's list for building choices, and GetData finds one option by TID on the singleton once
 * Initialize has run.
 */
using System.Collections.Generic;
using UnityEngine;
using Championship;

namespace Championship
{
	public class ChampionshipEntryOptionData
	{
		public int TID;
		public int align;			// display order
		public int entryMin;
		public int entryMax;
		public int maxRound;		// tournament rounds
	}
}

//============================================================================
// <filename="ChampionshipEntryOptionTBL.cs">
// <summary> 챔피언십 참가 인원 옵션 (key : TID, list in file order) </summary>
// columns : TID, align, entryMin, entryMax, maxRound
//============================================================================
public class ChampionshipEntryOptionTBL : Singleton<ChampionshipEntryOptionTBL>, ITable
{
	private KeyedList<ChampionshipEntryOptionData> options = new KeyedList<ChampionshipEntryOptionData>("ChampionshipEntryOptionTBL", ParseRow);

	public List<ChampionshipEntryOptionData> lst { get { return this.options.List; } }

	public override string ToString()
	{
		return this.options.ToString();
	}

	public bool Initialize()
	{
		return this.options.Load("TBL", "ChampionshipEntryOption");
	}

	public void Destroy()
	{
		this.options.Clear();
	}

	private static ChampionshipEntryOptionData ParseRow(string[] row, out int TID)
	{
		ChampionshipEntryOptionData data = new ChampionshipEntryOptionData();
		// The five columns are read in order; int.Parse throws on a non-number and a short row
		// throws on indexing.
		int index = 0;
		data.TID = int.Parse(row[index++]);		// 0
		data.align = int.Parse(row[index++]);		// 1
		data.entryMin = int.Parse(row[index++]);		// 2
		data.entryMax = int.Parse(row[index++]);		// 3
		data.maxRound = int.Parse(row[index++]);		// 4
		// The TID is handed out for KeyedList to key the row by, and it is also kept in data.TID.
		TID = data.TID;
		return data;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipEntryOptionData GetData(int TID)
	{
		return Singleton<ChampionshipEntryOptionTBL>.Inst.options.Get(TID, "option");
	}
}
