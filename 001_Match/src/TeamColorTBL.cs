/*
 * Loads team colours into a dictionary keyed by colour TID and returns them by TID. Each row gives
 * a TID, a name, and red, green and blue as floats.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TeamColorData
{
	public int nColorTID;
	public string szColorName;
	public Color color;
}

//============================================================================
// <filename="TeamColorTBL.cs">
// <summary> color 사용 테이블 </summary>
//============================================================================
public class TeamColorTBL : Singleton<TeamColorTBL>, ITable
{
	private Dictionary<int, TeamColorData> dicData;

	/// <summary> </summary>
	public TeamColorTBL()
	{
		this.dicData = new Dictionary<int, TeamColorData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("TeamColorTBL({0})", this.dicData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "TeamColor");
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.dicData.Clear();
	}

	/// <summary> </summary>
	private bool LoadData(string path, string file)
	{
		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		string[] row;
		while (tr.ReadLine(out row))
		{
			TeamColorData data = new TeamColorData();
			int index = 0;
			data.nColorTID = int.Parse(row[index++]);
			data.szColorName = row[index++];
			// Channels are used exactly as written, with no scaling, so half intensity must be
			// written 0.5 rather than 128. Alpha is always 1.
			data.color = new Color(float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture),		// R
									float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture),		// G
									float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture),		// B
									1.0f);      // A

            // A repeated colour TID makes Add throw ArgumentException.
            this.dicData.Add(data.nColorTID, data);
		}
		tr.Close();

		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static TeamColorData GetData(int TID)
	{
		// TID 0 returns null without logging. Any other unknown TID logs an error and also returns
		// null.
		if (TID == 0) { return null; }
		TeamColorData data = null;
		if (!Singleton<TeamColorTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : color({1}) is not exists!", Singleton<TeamColorTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
