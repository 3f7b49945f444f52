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
	private Dictionary<int, ChampionshipCostOptionData> dicData;

	public List<ChampionshipCostOptionData> lst { get; private set; }

	public ChampionshipCostOptionTBL()
	{
		this.dicData = new Dictionary<int, ChampionshipCostOptionData>();
		this.lst = new List<ChampionshipCostOptionData>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipCostOptionTBL({0})", this.lst.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipCostOption");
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
			ChampionshipCostOptionData data = new ChampionshipCostOptionData();
			int index = 0;
			data.TID = int.Parse(row[index++]);		// 0
			data.align = int.Parse(row[index++]);		// 1
			data.guestCostType = int.Parse(row[index++]);		// 2
			data.guestCost = int.Parse(row[index++]);		// 3
			this.dicData[data.TID] = data;
			this.lst.Add(data);
		}
		tr.Close();
		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChampionshipCostOptionData GetData(int TID)
	{
		ChampionshipCostOptionData data = null;
		if (!Singleton<ChampionshipCostOptionTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Singleton<ChampionshipCostOptionTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
