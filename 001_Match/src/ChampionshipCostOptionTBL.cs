/*
 * Loads the entry-fee options through a KeyedList, which is given ParseRow to turn each table row
 * into a ChampionshipCostOptionData and its TID. lst exposes the KeyedList's list, and the static
 * GetData looks one option up by TID on the singleton, so Initialize must have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using Championship;

namespace Championship
{
	public class ChampionshipCostOptionData
	{
		public int TID;
		public int align;			// display order
		public int guestCostType;	// MoneyType
		public int guestCost;		// 0 : free
	}
}

//============================================================================
// <filename="ChampionshipCostOptionTBL.cs">
// <summary> 챔피언십 참가비 옵션 (key : TID, list in file order) </summary>
// columns : TID, align, guestCostType, guestCost
//============================================================================
public class ChampionshipCostOptionTBL : Singleton<ChampionshipCostOptionTBL>, ITable
{
	/// <summary>
	/// ParseRow is static, so it can be passed in this field initializer.
	/// </summary>
	private KeyedList<ChampionshipCostOptionData> options = new KeyedList<ChampionshipCostOptionData>("ChampionshipCostOptionTBL", ParseRow);

	public List<ChampionshipCostOptionData> lst { get { return this.options.List; } }

	public override string ToString()
	{
		return this.options.ToString();
	}

	public bool Initialize()
	{
		return this.options.Load("TBL", "ChampionshipCostOption");
	}

	public void Destroy()
	{
		this.options.Clear();
	}

	private static ChampionshipCostOptionData ParseRow(string[] row, out int TID)
	{
		ChampionshipCostOptionData data = new ChampionshipCostOptionData();
		// The four columns are read in order; a non-number throws from int.Parse and a short row
		// throws on indexing.
		int index = 0;
		data.TID = int.Parse(row[index++]);		// 0
		data.align = int.Parse(row[index++]);		// 1
		data.guestCostType = int.Parse(row[index++]);		// 2
		data.guestCost = int.Parse(row[index++]);		// 3
		// The TID goes out as the row's key and also stays in data.TID.
		TID = data.TID;
		return data;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipCostOptionData GetData(int TID)
	{
		return Singleton<ChampionshipCostOptionTBL>.Inst.options.Get(TID, "option");
	}
}
