using System.Collections.Generic;
using UnityEngine;

//-- Desc : one time of day a match can be played at
public class TimeSettingData
{
	public int tID;
	public int nameTID;			// string id of the name
	public TimeType timeType;
}

//-- Desc : the times of day by TID (setInfo.timeTID, the quick-match time options)
//          Row: tID,nameTID,timeType
public class TimeSettingTBL : Singleton<TimeSettingTBL>, ITable
{
	private Dictionary<int, TimeSettingData> dicData = new Dictionary<int, TimeSettingData>();

	public override string ToString()
	{
		return string.Format("TimeSettingTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "TimeSetting");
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
			TimeSettingData data = new TimeSettingData();
			data.tID = int.Parse(words[index++]);
			data.nameTID = int.Parse(words[index++]);
			data.timeType = (TimeType)int.Parse(words[index++]);

			this.dicData.Add(data.tID, data);
		}

		reader.Close();
		return true;
	}

	public static TimeSettingData GetData(int tID)
	{
		TimeSettingData data = null;
		if (!Singleton<TimeSettingTBL>.Inst.dicData.TryGetValue(tID, out data))
		{
			Debug.LogErrorFormat("[TBL] {0} : time({1}) is not exists!", Singleton<TimeSettingTBL>.Inst.ToString(), tID);
		}
		return data;
	}
}
