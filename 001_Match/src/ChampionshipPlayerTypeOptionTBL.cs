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
	private Dictionary<int, ChampionshipPlayerTypeOptionData> dicData;

	public List<ChampionshipPlayerTypeOptionData> lst { get; private set; }

	public ChampionshipPlayerTypeOptionTBL()
	{
		this.dicData = new Dictionary<int, ChampionshipPlayerTypeOptionData>();
		this.lst = new List<ChampionshipPlayerTypeOptionData>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipPlayerTypeOptionTBL({0})", this.lst.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipPlayerTypeOption");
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
			ChampionshipPlayerTypeOptionData data = new ChampionshipPlayerTypeOptionData();
			int index = 0;
			data.TID = int.Parse(row[index++]);		// 0
			data.align = int.Parse(row[index++]);		// 1
			data.playerType = int.Parse(row[index++]);		// 2
			data.playerTypeStringID = int.Parse(row[index++]);		// 3
			this.dicData[data.TID] = data;
			this.lst.Add(data);
		}
		tr.Close();
		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipPlayerTypeOptionData GetData(int TID)
	{
		ChampionshipPlayerTypeOptionData data = null;
		if (!Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
