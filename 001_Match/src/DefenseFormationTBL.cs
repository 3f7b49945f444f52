using System.Collections.Generic;
using UnityEngine;

//-- Desc : the places of the nine fielders in one formation; position[(int)E_PLAYER_POSITION - 1], ePP_P .. ePP_RF
public class FormationData
{
	public int TID;
	public int stadiumTID;			// 0 = every stadium without its own row for the group
	public int groupTID;
	public Vector3[] position;

	public FormationData()
	{
		this.position = new Vector3[(int)E_PLAYER_POSITION.ePP_DEF_MAX];
	}
}

//-- Desc : the defensive formations by stadium and formation group (the normal one, the shifts, the home-run one)
//          Row: TID,stadiumTID,groupTID, 9 x (x,y,z) for P,C,1B,2B,3B,SS,LF,CF,RF
public class DefenseFormationTBL : Singleton<DefenseFormationTBL>, ITable
{
	private List<FormationData> listData = new List<FormationData>();

	public override string ToString()
	{
		return string.Format("DefenseFormationTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DefenseFormation");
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
			FormationData data = new FormationData();
			data.TID = int.Parse(words[index++]);
			data.stadiumTID = int.Parse(words[index++]);
			data.groupTID = int.Parse(words[index++]);
			for (int i = 0; i < data.position.Length; ++i)
			{
				data.position[i] = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));
			}

			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	/// <summary> The stadium's own row for the group, else the group's common row (stadiumTID 0); null when neither exists. </summary>
	public static FormationData GetFormationData_ByGroupTID(int stadiumTID, int groupTID)
	{
		FormationData common = null;
		foreach (FormationData data in Singleton<DefenseFormationTBL>.Inst.listData)
		{
			if (data.groupTID != groupTID) continue;
			if (data.stadiumTID == stadiumTID) return data;
			if (data.stadiumTID == 0 && common == null) common = data;
		}

		if (common == null)
		{
			Debug.LogErrorFormat("[TBL] {0} : formation(stadium {1}, group {2}) is not exists!", Singleton<DefenseFormationTBL>.Inst.ToString(), stadiumTID, groupTID);
		}
		return common;
	}
}
