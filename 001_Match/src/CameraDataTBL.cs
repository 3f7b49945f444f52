using System.Collections.Generic;
using UnityEngine;

//-- Desc : the camera presets of the match by camera type and detail level (CameraData rows; several rows of one
//          type and level are played at random through CameraDataEx)
//          Row: no,name,action(CameraActionType),type(CameraType),level(CameraLevel),position x,y,z,rotation x,y,z,
//               fov,near,far,activeName(0/1),activeCatcherArm(0/1),animationClip(- = none),offset x,y,z,damping
public class CameraDataTBL : Singleton<CameraDataTBL>, ITable
{
	private List<CameraData> listData = new List<CameraData>();

	public override string ToString()
	{
		return string.Format("CameraDataTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "CameraData");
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
			CameraData data = new CameraData();
			data.no = int.Parse(words[index++]);
			data.name = words[index++];
			data.action = (CameraActionType)int.Parse(words[index++]);
			data.type = (CameraType)int.Parse(words[index++]);
			data.level = (CameraLevel)int.Parse(words[index++]);
			data.position = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));
			data.rotation = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));
			data.fov = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.near = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.far = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
			data.activeName = int.Parse(words[index++]) == 1;
			data.activeCatcherArm = int.Parse(words[index++]) == 1;
			string clip = words[index++];
			data.animationClip = (clip == "-" || clip == "0") ? string.Empty : clip;
			data.offset = new Vector3(float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture));
			data.damping = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);

			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	/// <summary>
	/// Fills list (cleared first) with the rows of the type at the detail level, in file order; false when there is none.
	/// </summary>
	public static bool GatherFromTBL(CameraType type, CameraLevel level, List<CameraData> list)
	{
		list.Clear();
		foreach (CameraData data in Singleton<CameraDataTBL>.Inst.listData)
		{
			if (data.type == type && data.level == level)
			{
				list.Add(data);
			}
		}
		return list.Count > 0;
	}
}
