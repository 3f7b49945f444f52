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
	private Dictionary<int, ChampionshipEntryOptionData> dicData;

	public List<ChampionshipEntryOptionData> lst { get; private set; }

	public ChampionshipEntryOptionTBL()
	{
		this.dicData = new Dictionary<int, ChampionshipEntryOptionData>();
		this.lst = new List<ChampionshipEntryOptionData>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipEntryOptionTBL({0})", this.lst.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipEntryOption");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.lst.Clear();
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
			ChampionshipEntryOptionData data = new ChampionshipEntryOptionData();
			int index = 0;
			data.TID = int.Parse(row[index++]);		// 0
			data.align = int.Parse(row[index++]);		// 1
			data.entryMin = int.Parse(row[index++]);		// 2
			data.entryMax = int.Parse(row[index++]);		// 3
			data.maxRound = int.Parse(row[index++]);		// 4
			this.dicData[data.TID] = data;
			this.lst.Add(data);
		}
		tr.Close();
		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipEntryOptionData GetData(int TID)
	{
		ChampionshipEntryOptionData data = null;
		if (!Singleton<ChampionshipEntryOptionTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Singleton<ChampionshipEntryOptionTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
