/*
 * Maps each player card TID to a condition TID from the player info table, which is loaded once
 * into a dictionary. GetData returns the whole row, and GetConditionTID reduces it to the
 * condition value alone.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchPlayerinfoData
{
    public int cardTID;
    public int conditionTID;        // ConditionBuffTBL TID
}

// 퀵매치 선수 정보 TBL : cardTID, conditionTID
public class QuickMatchPlayerinfoTBL : Singleton<QuickMatchPlayerinfoTBL>, ITable
{
    /// <summary>
    /// Holds one row per cardTID; a duplicate card in the file throws from Dictionary.Add.
    /// </summary>
    private Dictionary<int, QuickMatchPlayerinfoData> dicData;

    public QuickMatchPlayerinfoTBL()
    {
        dicData = new Dictionary<int, QuickMatchPlayerinfoData>();
    }

    public override string ToString() { return string.Format("QuickMatchPlayerinfoTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchPlayerinfo"));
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
            QuickMatchPlayerinfoData data = new QuickMatchPlayerinfoData();

            int index = 0;
            data.cardTID = int.Parse(buffer[index++]);
            data.conditionTID = int.Parse(buffer[index++]);

            dicData.Add(data.cardTID, data);
        }

        tr.Close();

        return true;
    }

    public static QuickMatchPlayerinfoData GetData(int cardTID)
    {
        QuickMatchPlayerinfoData data = null;
        if (Inst.dicData.TryGetValue(cardTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : card({1}) is not exists!", Inst.ToString(), cardTID);
        }
        return data;
    }

    /// <summary>
    /// Builds on GetData, so an unknown card both logs the missing-card error and returns 0.
    /// Callers cannot tell a missing card from a row whose conditionTID is 0.
    /// </summary>
    public static int GetConditionTID(int cardTID)
    {
        QuickMatchPlayerinfoData data = GetData(cardTID);
        return data == null ? 0 : data.conditionTID;
    }
}
