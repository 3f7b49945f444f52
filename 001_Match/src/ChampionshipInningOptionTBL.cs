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
	private Dictionary<int, ChampionshipInningOptionData> dicData;
	private List<ChampionshipInningOptionData> listData;

	public ChampionshipInningOptionTBL()
	{
		this.dicData = new Dictionary<int, ChampionshipInningOptionData>();
		this.listData = new List<ChampionshipInningOptionData>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipInningOptionTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipInningOption");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.listData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		this.Destroy();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChampionshipInningOptionData data = new ChampionshipInningOptionData();
			int index = 0;
			data.TID = int.Parse(row[index++]);				// 0
			data.align = int.Parse(row[index++]);				// 1
			data.inning = int.Parse(row[index++]);				// 2
			data.versusKind = int.Parse(row[index++]);			// 3
			data.inningStringID = int.Parse(row[index++]);		// 4
			data.intervalTime = int.Parse(row[index++]);		// 5
			data.shutdownTime = int.Parse(row[index++]);		// 6
			data.singlePlayTime = int.Parse(row[index++]);		// 7
			this.dicData[data.TID] = data;
			this.listData.Add(data);
		}
		tr.Close();
		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipInningOptionData GetData(int TID)
	{
		ChampionshipInningOptionData data = null;
		if (!Singleton<ChampionshipInningOptionTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Singleton<ChampionshipInningOptionTBL>.Inst.ToString(), TID);
		}
		return data;
	}

	/// <summary> 이닝 옵션 목록 (file order) </summary>
	public static List<ChampionshipInningOptionData> GetInningList()
	{
		return Singleton<ChampionshipInningOptionTBL>.Inst.listData;
	}
}
