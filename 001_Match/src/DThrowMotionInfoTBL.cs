using System.Collections.Generic;
using UnityEngine;

//-- Desc : one throwing motion of a fielder
public class DThrowMotionInfo
{
	public int ID;
	public int ParameterValue;		// "ThrowType" of the animator; also sent over the network and looked up again as the ID
	public string MotionName;		// state under DEFENDER.DEFENSE.NEW_THROW of the animator
	public float MotionTime;		// from the start of the motion to the release (s)
	public int RotateType;			// THROW_ROTATE_TYPE value
}

//-- Desc : the throwing motions by id (DThrowMotionConditionTBL rows and DThrowManager look them up)
//          Row: ID,ParameterValue,MotionName,MotionTime,RotateType
public class DThrowMotionInfoTBL : Singleton<DThrowMotionInfoTBL>, ITable
{
	private Dictionary<int, DThrowMotionInfo> dicData = new Dictionary<int, DThrowMotionInfo>();

	public override string ToString()
	{
		return string.Format("DThrowMotionInfoTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DThrowMotionInfo");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		this.dicData.Clear();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			DThrowMotionInfo data = new DThrowMotionInfo();
			data.ID = int.Parse(words[index++]);
			data.ParameterValue = int.Parse(words[index++]);
			data.MotionName = words[index++];
			data.MotionTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.RotateType = int.Parse(words[index++]);

			this.dicData.Add(data.ID, data);
		}

		reader.Close();
		return true;
	}

	/// <summary> null when the id has no motion (the callers then fall back to another id). </summary>
	public static DThrowMotionInfo GetData(int ID)
	{
		DThrowMotionInfo data = null;
		if (!Singleton<DThrowMotionInfoTBL>.Inst.dicData.TryGetValue(ID, out data))
		{
			Debug.LogWarningFormat("[TBL] {0} : motion({1}) is not exists!", Singleton<DThrowMotionInfoTBL>.Inst.ToString(), ID);
		}
		return data;
	}
}
