/*
 * Loads the player type options through a KeyedList that uses the static ParseRow to turn each row
 * into a ChampionshipPlayerTypeOptionData with its TID. playerType holds the type value and
 * playerTypeStringID the text to show. lst exposes the list, and GetData looks an option up by TID
 * on the singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using Championship;

namespace Championship
{
	public class ChampionshipPlayerTypeOptionData
	{
		public int TID;
		public int align;			// display order
		public int playerType;		// 2 : not selectable
		public int playerTypeStringID;	// string
	}
}

//============================================================================
// <filename="ChampionshipPlayerTypeOptionTBL.cs">
// <summary> 챔피언십 선수 종류 옵션 (key : TID, list in file order) </summary>
// columns : TID, align, playerType, playerTypeStringID
//============================================================================
public class ChampionshipPlayerTypeOptionTBL : Singleton<ChampionshipPlayerTypeOptionTBL>, ITable
{
	private KeyedList<ChampionshipPlayerTypeOptionData> options = new KeyedList<ChampionshipPlayerTypeOptionData>("ChampionshipPlayerTypeOptionTBL", ParseRow);

	public List<ChampionshipPlayerTypeOptionData> lst { get { return this.options.List; } }

	public override string ToString()
	{
		return this.options.ToString();
	}

	public bool Initialize()
	{
		return this.options.Load("TBL", "ChampionshipPlayerTypeOption");
	}

	public void Destroy()
	{
		this.options.Clear();
	}

	private static ChampionshipPlayerTypeOptionData ParseRow(string[] row, out int TID)
	{
		ChampionshipPlayerTypeOptionData data = new ChampionshipPlayerTypeOptionData();
		// The four columns are read in order; a cell that is not a number makes int.Parse throw.
		int index = 0;
		data.TID = int.Parse(row[index++]);		// 0
		data.align = int.Parse(row[index++]);		// 1
		data.playerType = int.Parse(row[index++]);		// 2
		data.playerTypeStringID = int.Parse(row[index++]);		// 3
		// The out TID is the key KeyedList files the row under.
		TID = data.TID;
		return data;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipPlayerTypeOptionData GetData(int TID)
	{
		return Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.options.Get(TID, "option");
	}
}
