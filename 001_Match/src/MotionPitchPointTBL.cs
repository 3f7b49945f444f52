using System.Collections.Generic;
using UnityEngine;

//-- Desc : where the ball leaves the hand in a pitcher's motion: point1 from the windup, point2 from the set position
public class MotionPitchPointData
{
	public string motionName;
	public Vector3 point1;
	public Vector3 point2;
}

//-- Desc : the release points by pitching motion (animator controller name)
//          Row: motionName,point1 x,y,z,point2 x,y,z
public class MotionPitchPointTBL : Singleton<MotionPitchPointTBL>, ITable
{
	private Dictionary<string, MotionPitchPointData> dicData = new Dictionary<string, MotionPitchPointData>();

	public override string ToString()
	{
		return string.Format("MotionPitchPointTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "MotionPitchPoint");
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
			MotionPitchPointData data = new MotionPitchPointData();
			data.motionName = words[index++];
			data.point1 = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));
			data.point2 = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));

			this.dicData.Add(data.motionName, data);
		}

		reader.Close();
		return true;
	}

	/// <summary> null when the motion has no row (the pitcher keeps its current release points). </summary>
	public static MotionPitchPointData GetData(string motionName)
	{
		MotionPitchPointData data = null;
		if (motionName != null)
		{
			Singleton<MotionPitchPointTBL>.Inst.dicData.TryGetValue(motionName, out data);
		}
		return data;
	}
}
