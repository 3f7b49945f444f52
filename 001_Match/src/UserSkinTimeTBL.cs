/*
 * Loads rows of a time band with its start and end hour from the UserSkinTime table into a list,
 * and maps an hour of the day to its band. Initialize must fill the singleton before GetTime can
 * find any band; until then every hour gives Morning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserSkinTimeData
{
    public SkinTime time;           // 시간대
    public int startHour;           // 시작 시각 (포함, 0~23)
    public int endHour;             // 끝 시각 (미포함, 1~24)
}

// 스킨 시간대 TBL
// Row: time(SkinTime),startHour,endHour
//==================================================================================================
public class UserSkinTimeTBL : Singleton<UserSkinTimeTBL>, ITable
{
    private List<UserSkinTimeData> lstData;

    public UserSkinTimeTBL()
    {
        lstData = new List<UserSkinTimeData>();
    }

    override public string ToString()
    {
        return string.Format("UserSkinTimeTBL({0})", lstData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "UserSkinTime");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            UserSkinTimeData data = new UserSkinTimeData();

            int i = 0;

            // Columns are read in a fixed order: band, start hour, end hour. A cell that is not an
            // integer makes int.Parse throw.
            data.time = (SkinTime)int.Parse(buffer[i++]);
            data.startHour = int.Parse(buffer[i++]);
            data.endHour = int.Parse(buffer[i++]);

            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    /// <summary> 지금 시각의 시간대 </summary>
    static public SkinTime GetTime()
    {
        // DateTime.Now is the device's local clock, so the hour is 0 to 23.
        return GetTime(DateTime.Now.Hour);
    }

    static public SkinTime GetTime(int hour)
    {
        foreach (UserSkinTimeData data in Inst.lstData)
        {
            // The range includes the start hour and excludes the end hour, and the first matching
            // row wins. For a row with 6 and 12, hours 6 through 11 match, and hour 12 falls to a
            // later row.
            if (data.startHour <= hour && hour < data.endHour)
            {
                return data.time;
            }
        }

        return SkinTime.Morning;
    }
}
