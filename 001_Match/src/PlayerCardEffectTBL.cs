/*
 * Loads the card-acquire effect table, mapping each card kind TID to an effect type. Each row
 * supplies two integer columns. GetData is static and reads through the Inst singleton, so
 * Initialize must run before lookups. A missing kind logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCardEffectData
{
    public int cardKindTID;
    public int effectType;          // PlayerCardEffectType
}

// 선수 카드 획득 연출 TBL (key : cardKindTID)
// Row: cardKindTID,effectType(PlayerCardEffectType)
//==================================================================================================
public class PlayerCardEffectTBL : Singleton<PlayerCardEffectTBL>, ITable
{
    private Dictionary<int, PlayerCardEffectData> dicData;

    public PlayerCardEffectTBL()
    {
        dicData = new Dictionary<int, PlayerCardEffectData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerCardEffectTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerCardEffect");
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
            PlayerCardEffectData data = new PlayerCardEffectData();

            int i = 0;

            data.cardKindTID = int.Parse(buffer[i++]);
            // The effect type is stored as a raw int and is not checked against the
            // PlayerCardEffectType values.
            data.effectType = int.Parse(buffer[i++]);

            // A repeated cardKindTID makes Dictionary.Add throw, which ends the load at that row.
            dicData.Add(data.cardKindTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerCardEffectData GetData(int TID)
    {
        PlayerCardEffectData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        // Returns null on a miss, so callers must check the result before reading effectType.
        return data;
    }
}
