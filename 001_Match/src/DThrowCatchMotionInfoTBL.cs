using System.Collections.Generic;
using UnityEngine;

//-- Desc : one motion of a fielder receiving a throw
public class DThrowCatchMotionInfo
{
	public int ID;
	public int ParameterValue;			// "ThrowCatchType" of the animator; also sent over the network and looked up again as the ID
	public float MotionTime;			// catch reaction time (s)
	public float DelayTime;				// from the action time to the end of the state (s)
	public bool OriginalDelayMotion;	// true: the catch keeps its own end motion instead of the common catch-end act
}

//-- Desc : the throw-catch motions by id (DThrowCatchMotionConditionTBL rows and DThrowCatchManager look them up)
//          Row: ID,ParameterValue,MotionTime,DelayTime,OriginalDelayMotion(0/1)
public class DThrowCatchMotionInfoTBL : Singleton<DThrowCatchMotionInfoTBL>, ITable
{
	private Dictionary<int, DThrowCatchMotionInfo> dicData = new Dictionary<int, DThrowCatchMotionInfo>();

	public override string ToString()
	{
		return string.Format("DThrowCatchMotionInfoTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DThrowCatchMotionInfo");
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
			DThrowCatchMotionInfo data = new DThrowCatchMotionInfo();
			data.ID = int.Parse(words[index++]);
			data.ParameterValue = int.Parse(words[index++]);
			data.MotionTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.DelayTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.OriginalDelayMotion = int.Parse(words[index++]) == 1;

			this.dicData.Add(data.ID, data);
		}

		reader.Close();
		return true;
	}

	/// <summary> null when the id has no motion (the callers then fall back to another id). </summary>
	public static DThrowCatchMotionInfo GetData(int ID)
	{
		DThrowCatchMotionInfo data = null;
		if (!Singleton<DThrowCatchMotionInfoTBL>.Inst.dicData.TryGetValue(ID, out data))
		{
			Debug.LogWarningFormat("[TBL] {0} : motion({1}) is not exists!", Singleton<DThrowCatchMotionInfoTBL>.Inst.ToString(), ID);
		}
		return data;
	}
}
