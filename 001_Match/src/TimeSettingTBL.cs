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
	private KeyedList<TimeSettingData> settings = new KeyedList<TimeSettingData>("TimeSettingTBL", ParseRow, true);

	public override string ToString()
	{
		return this.settings.ToString();
	}

	public bool Initialize()
	{
		return this.settings.Load("TBL", "TimeSetting");
	}

	public void Destroy()
	{
		this.settings.Clear();
	}

	private static TimeSettingData ParseRow(string[] words, out int tID)
	{
		int index = 0;
		TimeSettingData data = new TimeSettingData();
		data.tID = int.Parse(words[index++]);
		data.nameTID = int.Parse(words[index++]);
		data.timeType = (TimeType)int.Parse(words[index++]);
		tID = data.tID;
		return data;
	}

	public static TimeSettingData GetData(int tID)
	{
		return Singleton<TimeSettingTBL>.Inst.settings.Get(tID, "time");
	}
}
