using System.Collections.Generic;
using UnityEngine;

//-- Desc : the range of a forced batted ball for a defensive play (double play) shown in a highlight
public class HighlightDefenseData
{
	public int TID;
	public float HitForceMin;
	public float HitForceMax;
	public float LRValueMin;
	public float LRValueMax;
	public float LHValueMin;
	public float LHValueMax;
}

//-- Desc : the batted balls a highlight picks from at random for a defensive play
//          Row: TID,HitForceMin,HitForceMax,LRValueMin,LRValueMax,LHValueMin,LHValueMax
public class HighlightDefenseTBL : Singleton<HighlightDefenseTBL>, ITable
{
	private List<HighlightDefenseData> listData = new List<HighlightDefenseData>();

	public override string ToString()
	{
		return string.Format("HighlightDefenseTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "HighlightDefense");
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		Destroy();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			HighlightDefenseData data = new HighlightDefenseData();
			data.TID = int.Parse(words[index++]);
			data.HitForceMin = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.HitForceMax = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.LRValueMin = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.LRValueMax = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.LHValueMin = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.LHValueMax = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);

			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	/// <summary> One row at random; null when the table is empty. </summary>
	public static HighlightDefenseData GetRandomData()
	{
		List<HighlightDefenseData> list = Singleton<HighlightDefenseTBL>.Inst.listData;
		if (list.Count == 0)
		{
			return null;
		}
		return list[Random.Range(0, list.Count)];
	}
}
