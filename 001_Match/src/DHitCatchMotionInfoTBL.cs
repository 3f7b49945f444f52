using System.Collections.Generic;
using UnityEngine;

//-- Desc : one catch motion of a fielder: the animator parameter, its timing, how the fielder moves and turns, and
//          the offsets of the catch point. MoveType is a HIT_CATCH_MOVE_TYPE value, RotateType 0 no look / 1 to the
//          ball / 2 to the catch point / other from the last step; DelayRotateType, HasEndMotion, RunMotion are 0/1 flags.
public class DHitCatchMotionInfo
{
	public int ID;
	public int ParameterValue;			// "HitCatchType" of the animator; also sent over the network and looked up again as the ID
	public float MotionTime;			// catch reaction time (s)
	public float DelayTime;				// from the catch to the end of the state (s)
	public float CommonEndMotionTime;	// from the catch to the end of the end motion (s)
	public int MoveType;
	public int RotateType;
	public int DelayRotateType;
	public int HasEndMotion;
	public int RunMotion;
	public float CatchPosAdjustX;
	public float CatchPosAdjustZ;
	public float ActStartPosAdjustX;
	public float ActStartPosAdjustZ;
	public float ActStartAdjustDist;
}

//-- Desc : the fielders' catch motions by id (DHitCatchMotion_* rows, DActManager and DHitCatchManager look them up)
//          Row: ID,ParameterValue,MotionTime,DelayTime,CommonEndMotionTime,MoveType,RotateType,DelayRotateType,HasEndMotion,
//               RunMotion,CatchPosAdjustX,CatchPosAdjustZ,ActStartPosAdjustX,ActStartPosAdjustZ,ActStartAdjustDist
public class DHitCatchMotionInfoTBL : Singleton<DHitCatchMotionInfoTBL>, ITable
{
	private Dictionary<int, DHitCatchMotionInfo> dicData = new Dictionary<int, DHitCatchMotionInfo>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotionInfoTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DHitCatchMotionInfo");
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
			DHitCatchMotionInfo data = new DHitCatchMotionInfo();
			data.ID = int.Parse(words[index++]);
			data.ParameterValue = int.Parse(words[index++]);
			data.MotionTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.DelayTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.CommonEndMotionTime = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.MoveType = int.Parse(words[index++]);
			data.RotateType = int.Parse(words[index++]);
			data.DelayRotateType = int.Parse(words[index++]);
			data.HasEndMotion = int.Parse(words[index++]);
			data.RunMotion = int.Parse(words[index++]);
			data.CatchPosAdjustX = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.CatchPosAdjustZ = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.ActStartPosAdjustX = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.ActStartPosAdjustZ = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.ActStartAdjustDist = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);

			this.dicData.Add(data.ID, data);
		}

		reader.Close();
		return true;
	}

	/// <summary> null when the id has no motion (the callers then fall back to another id). </summary>
	public static DHitCatchMotionInfo GetData(int ID)
	{
		DHitCatchMotionInfo data = null;
		if (!Singleton<DHitCatchMotionInfoTBL>.Inst.dicData.TryGetValue(ID, out data))
		{
			Debug.LogWarningFormat("[TBL] {0} : motion({1}) is not exists!", Singleton<DHitCatchMotionInfoTBL>.Inst.ToString(), ID);
		}
		return data;
	}
}
