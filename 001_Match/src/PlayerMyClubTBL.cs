/*
 * Loads the MyClub card table, which maps each cardTID to an exp table TID and a maximum training
 * count, and serves lookups through the singleton. The version is read before any rows. Initialize
 * must run before GetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMyClubData
{
    public int cardTID;
    public int expTID;        // PlayerExpTBL TID
    public int maxTrainingCount;        // 최대 훈련 횟수
}

// 마이클럽 선수 TBL : cardTID, expTID, maxTrainingCount
public class PlayerMyClubTBL : Singleton<PlayerMyClubTBL>, ITable
{
    private Dictionary<int, PlayerMyClubData> dicData;

    public PlayerMyClubTBL()
    {
        dicData = new Dictionary<int, PlayerMyClubData>();
    }

    public override string ToString() { return string.Format("PlayerMyClubTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "PlayerMyClub"));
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
        // The version is read first so that the row loop starts after it; the value isn't used
        // again in this method.
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            PlayerMyClubData data = new PlayerMyClubData();

            int index = 0;
            data.cardTID = int.Parse(buffer[index++]);
            data.expTID = int.Parse(buffer[index++]);
            data.maxTrainingCount = int.Parse(buffer[index++]);

            // Add throws on a duplicate cardTID, so each card must appear only once.
            dicData.Add(data.cardTID, data);
        }

        tr.Close();

        return true;
    }

    public static PlayerMyClubData GetData(int cardTID)
    {
        PlayerMyClubData data = null;
        // An unknown card logs an error and returns null.
        if (Inst.dicData.TryGetValue(cardTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : card({1}) is not exists!", Inst.ToString(), cardTID);
        }
        return data;
    }
}
