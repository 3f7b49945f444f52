using System.Collections.Generic;
using UnityEngine;

//-- Desc : one weather a match can be played in
public class WeatherSettingData
{
	public int tID;
	public int nameTID;			// string id of the name
	public WeatherType weatherType;
}

//-- Desc : the weathers by TID (setInfo.weatherTID, the quick-match weather options)
//          Row: tID,nameTID,weatherType
public class WeatherSettingTBL : Singleton<WeatherSettingTBL>, ITable
{
	private Dictionary<int, WeatherSettingData> dicData = new Dictionary<int, WeatherSettingData>();

	public override string ToString()
	{
		return string.Format("WeatherSettingTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "WeatherSetting");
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
			WeatherSettingData data = new WeatherSettingData();
			data.tID = int.Parse(words[index++]);
			data.nameTID = int.Parse(words[index++]);
			data.weatherType = (WeatherType)int.Parse(words[index++]);

			this.dicData.Add(data.tID, data);
		}

		reader.Close();
		return true;
	}

	public static WeatherSettingData GetData(int tID)
	{
		WeatherSettingData data = null;
		if (!Singleton<WeatherSettingTBL>.Inst.dicData.TryGetValue(tID, out data))
		{
			Debug.LogErrorFormat("[TBL] {0} : weather({1}) is not exists!", Singleton<WeatherSettingTBL>.Inst.ToString(), tID);
		}
		return data;
	}
}
