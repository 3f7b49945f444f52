/*
 * Loads the quick-match time-of-day options, each mapping an option tID to a TimeSettingTBL entry.
 * QuickMatchSettingUI moves to the next option by asking GetData for the current tID plus one,
 * falls back to tID 1 when that returns null, and reads the shown name through TimeSettingTBL.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchTimeOptionData
{
    public int tID;        // 옵션 TID
    public int timeTID;        // TimeSettingTBL TID
}

// 퀵매치 시간대 옵션 TBL : tID, timeTID
public class QuickMatchTimeOptionTBL : Singleton<QuickMatchTimeOptionTBL>, ITable
{
    private Dictionary<int, QuickMatchTimeOptionData> dicData;

    public QuickMatchTimeOptionTBL()
    {
        dicData = new Dictionary<int, QuickMatchTimeOptionData>();
    }

    public override string ToString() { return string.Format("QuickMatchTimeOptionTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchTimeOption"));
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
            QuickMatchTimeOptionData data = new QuickMatchTimeOptionData();

            int index = 0;
            data.tID = int.Parse(buffer[index++]);
            data.timeTID = int.Parse(buffer[index++]);

            // A repeated option tID makes Dictionary.Add throw ArgumentException, which ends the
            // load.
            dicData.Add(data.tID, data);
        }

        tr.Close();

        return true;
    }

    public static QuickMatchTimeOptionData GetData(int tID)
    {
        QuickMatchTimeOptionData data = null;
        // A missing tID logs an error and returns null. The settings popup reaches this case each
        // time it steps past the highest tID.
        if (Inst.dicData.TryGetValue(tID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : option({1}) is not exists!", Inst.ToString(), tID);
        }
        return data;
    }

    public static QuickMatchTimeOptionData GetDataByTimeTID(int timeTID)
    {
        // Finds an option by its timeTID with a linear scan. If several options share a timeTID,
        // the one the dictionary enumerates first is returned.
        foreach (QuickMatchTimeOptionData data in Inst.dicData.Values)
        {
            if (data.timeTID == timeTID)
                return data;
        }
        Debug.LogErrorFormat("[TBL] {0} : time({1}) is not exists!", Inst.ToString(), timeTID);
        return null;
    }
}
