/*
 * Loads the quick-match weather options, each mapping an option tID to a WeatherSettingTBL entry.
 * QuickMatchSettingUI cycles through them by looking up the current tID plus one, falls back to
 * tID 1 when that lookup is null, and gets the weather name from WeatherSettingTBL.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchWeatherOptionData
{
    public int tID;        // 옵션 TID
    public int weatherTID;        // WeatherSettingTBL TID
}

// 퀵매치 날씨 옵션 TBL : tID, weatherTID
public class QuickMatchWeatherOptionTBL : Singleton<QuickMatchWeatherOptionTBL>, ITable
{
    private Dictionary<int, QuickMatchWeatherOptionData> dicData;

    public QuickMatchWeatherOptionTBL()
    {
        dicData = new Dictionary<int, QuickMatchWeatherOptionData>();
    }

    public override string ToString() { return string.Format("QuickMatchWeatherOptionTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchWeatherOption"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            QuickMatchWeatherOptionData data = new QuickMatchWeatherOptionData();

            int index = 0;
            data.tID = int.Parse(buffer[index++]);
            data.weatherTID = int.Parse(buffer[index++]);

            // If two rows share an option tID, Dictionary.Add throws ArgumentException and the
            // rest of the file is not loaded.
            dicData.Add(data.tID, data);
        }

        tr.Close();

        return true;
    }

    public static QuickMatchWeatherOptionData GetData(int tID)
    {
        QuickMatchWeatherOptionData data = null;
        // An unknown tID logs an error and yields null. Stepping past the highest tID in the
        // settings popup leads here before the fallback to tID 1.
        if (Inst.dicData.TryGetValue(tID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Inst.ToString(), tID);
        }
        return data;
    }

    public static QuickMatchWeatherOptionData GetDataByWeatherTID(int weatherTID)
    {
        // Reverse lookup by a linear scan over every option. When several options point at the
        // same weatherTID, whichever the dictionary enumerates first wins.
        foreach (QuickMatchWeatherOptionData data in Inst.dicData.Values)
        {
            if (data.weatherTID == weatherTID)
                return data;
        }
        Debug.LogErrorFormat("[TBL] {0} : weather({1}) is not exists!", Inst.ToString(), weatherTID);
        return null;
    }
}
