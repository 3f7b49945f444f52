/*
 * Loads a table of card TIDs and their condition buff TIDs into a dictionary keyed by card TID,
 * and answers lookups through the singleton instance. Initialize must run before GetData or
 * GetConditionTID, because lookups only read what LoadData stored; Destroy empties the dictionary
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeaguePlayerinfoData
{
    public int cardTID;
    public int conditionTID;        // ConditionBuffTBL TID
}

// 리그 선수 정보 TBL : cardTID, conditionTID
public class LeaguePlayerinfoTBL : Singleton<LeaguePlayerinfoTBL>, ITable
{
    private Dictionary<int, LeaguePlayerinfoData> dicData;

    public LeaguePlayerinfoTBL()
    {
        dicData = new Dictionary<int, LeaguePlayerinfoData>();
    }

    public override string ToString() { return string.Format("LeaguePlayerinfoTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "LeaguePlayerinfo"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        // Returns false only when the file can't be opened; a row with fewer than two fields or a
        // non-numeric field makes the indexer or int.Parse throw instead.
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            LeaguePlayerinfoData data = new LeaguePlayerinfoData();

            int index = 0;
            data.cardTID = int.Parse(buffer[index++]);
            data.conditionTID = int.Parse(buffer[index++]);

            // A repeated cardTID makes Dictionary.Add throw, so each card may appear once in the
            // file.
            dicData.Add(data.cardTID, data);
        }

        tr.Close();

        return true;
    }

    public static LeaguePlayerinfoData GetData(int cardTID)
    {
        LeaguePlayerinfoData data = null;
        if (Inst.dicData.TryGetValue(cardTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : card({1}) is not exists!", Inst.ToString(), cardTID);
        }
        return data;
    }

    public static int GetConditionTID(int cardTID)
    {
        LeaguePlayerinfoData data = GetData(cardTID);
        // A missing card still logs the error from GetData and yields 0 here.
        return data == null ? 0 : data.conditionTID;
    }
}
