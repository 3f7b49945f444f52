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
	private KeyedList<WeatherSettingData> settings = new KeyedList<WeatherSettingData>("WeatherSettingTBL", ParseRow, true);

	public override string ToString()
	{
		return this.settings.ToString();
	}

	public bool Initialize()
	{
		return this.settings.Load("TBL", "WeatherSetting");
	}

	public void Destroy()
	{
		this.settings.Clear();
	}

	private static WeatherSettingData ParseRow(string[] words, out int tID)
	{
		int index = 0;
		WeatherSettingData data = new WeatherSettingData();
		data.tID = int.Parse(words[index++]);
		data.nameTID = int.Parse(words[index++]);
		data.weatherType = (WeatherType)int.Parse(words[index++]);
		tID = data.tID;
		return data;
	}

	public static WeatherSettingData GetData(int tID)
	{
		return Singleton<WeatherSettingTBL>.Inst.settings.Get(tID, "weather");
	}
}
