using System.Collections.Generic;
using UnityEngine;

//-- Desc : the colours the material tables name by id (shader colour slots of stadium, player and team parts)
//          Row: TID,r,g,b,a (0..255)
public class InGameColorTBL : Singleton<InGameColorTBL>, ITable
{
	private Dictionary<int, Color32> dicData = new Dictionary<int, Color32>();

	public override string ToString()
	{
		return string.Format("InGameColorTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "InGameColor");
	}

	public void Destroy()
	{
		this.dicData.Clear();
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
			int TID = int.Parse(words[index++]);
			Color32 color = new Color32(byte.Parse(words[index++]), byte.Parse(words[index++]), byte.Parse(words[index++]), byte.Parse(words[index++]));

			this.dicData.Add(TID, color);
		}

		reader.Close();
		return true;
	}

	/// <summary> False (and white) when the id has no colour. </summary>
	public static bool GetColor(int TID, out Color32 color)
	{
		if (Singleton<InGameColorTBL>.Inst.dicData.TryGetValue(TID, out color))
		{
			return true;
		}
		color = new Color32(255, 255, 255, 255);
		return false;
	}
}
