using System.Collections.Generic;
using UnityEngine;

public class ChampionshipInningOptionData
{
	public int TID;
	public int align;			// display order
	public int inning;			// innings of a match
	public int versusKind;		// Match.PlayType
	public int inningStringID;	// string
	public int intervalTime;	// minutes between rounds
	public int shutdownTime;	// minutes
	public int singlePlayTime;	// minutes
}

//============================================================================
// <filename="ChampionshipInningOptionTBL.cs">
// <summary> 챔피언십 이닝 옵션 (key : TID, list in file order) </summary>
// columns : TID, align, inning, versusKind, inningStringID, intervalTime, shutdownTime, singlePlayTime
//============================================================================
public class ChampionshipInningOptionTBL : Singleton<ChampionshipInningOptionTBL>, ITable
{
	private KeyedList<ChampionshipInningOptionData> options = new KeyedList<ChampionshipInningOptionData>("ChampionshipInningOptionTBL", ParseRow);

	public override string ToString()
	{
		return this.options.ToString();
	}

	public bool Initialize()
	{
		return this.options.Load("TBL", "ChampionshipInningOption");
	}

	public void Destroy()
	{
		this.options.Clear();
	}

	private static ChampionshipInningOptionData ParseRow(string[] row, out int TID)
	{
		ChampionshipInningOptionData data = new ChampionshipInningOptionData();
		int index = 0;
		data.TID = int.Parse(row[index++]);			// 0
		data.align = int.Parse(row[index++]);			// 1
		data.inning = int.Parse(row[index++]);			// 2
		data.versusKind = int.Parse(row[index++]);		// 3
		data.inningStringID = int.Parse(row[index++]);		// 4
		data.intervalTime = int.Parse(row[index++]);		// 5
		data.shutdownTime = int.Parse(row[index++]);		// 6
		data.singlePlayTime = int.Parse(row[index++]);		// 7
		TID = data.TID;
		return data;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipInningOptionData GetData(int TID)
	{
		return Singleton<ChampionshipInningOptionTBL>.Inst.options.Get(TID, "option");
	}

	/// <summary> 이닝 옵션 목록 (file order) </summary>
	public static List<ChampionshipInningOptionData> GetInningList()
	{
		return Singleton<ChampionshipInningOptionTBL>.Inst.options.List;
	}
}
