/*
 * Loads the card resource table, mapping each card kind TID to a cardKindType integer. Each row is
 * parsed from its first two columns, and any further columns are ignored. GetData is static and
 * reads through the Inst singleton, so Initialize has to run first. An unknown kind logs an error
 * and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCardResouceData
{
    public int cardKindTID;
    /// <summary>
    /// Stored as read, with no range check; values other than 0 and 1 are kept unchanged.
    /// </summary>
    public int cardKindType;        // 카드 모양 (0 : 일반, 1 : 특수)
}

// 선수 카드 리소스 TBL (key : cardKindTID)
// Row: cardKindTID,cardKindType
//==================================================================================================
public class PlayerCardResouceTBL : Singleton<PlayerCardResouceTBL>, ITable
{
    private Dictionary<int, PlayerCardResouceData> dicData;

    public PlayerCardResouceTBL()
    {
        dicData = new Dictionary<int, PlayerCardResouceData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerCardResouceTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerCardResouce");
    }

    public void Destroy()
    {
        dicData.Clear();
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
            PlayerCardResouceData data = new PlayerCardResouceData();

            int i = 0;

            data.cardKindTID = int.Parse(buffer[i++]);
            data.cardKindType = int.Parse(buffer[i++]);

            // Dictionary.Add throws on a repeated cardKindTID, which aborts the rest of the load.
            dicData.Add(data.cardKindTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerCardResouceData GetData(int TID)
    {
        PlayerCardResouceData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        // Returns null when the kind is missing, so callers must check the result before reading
        // its fields.
        return data;
    }
}
