/*
 * Loads the card kind definition table, mapping each card kind TID to the string TID of its
 * display name. LoadData parses two integer columns per row into the dictionary. GetData is static
 * and reads through the Inst singleton, so Initialize must run first. A missing kind logs an error
 * and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDefineKindData
{
    public int cardKindTID;
    public int nameStringTID;       // 카드 종류 이름 스트링 TID

    /// <summary>
    /// The name is looked up in StringTBL on every access and is not cached, so StringTBL must be
    /// loaded before this property is read.
    /// </summary>
    public string name { get { return StringTBL.GetString(nameStringTID); } }
}

// 선수 카드 종류 정의 TBL (key : cardKindTID)
// Row: cardKindTID,nameStringTID
//==================================================================================================
public class PlayerDefineKindTBL : Singleton<PlayerDefineKindTBL>, ITable
{
    private Dictionary<int, PlayerDefineKindData> dicData;

    public PlayerDefineKindTBL()
    {
        dicData = new Dictionary<int, PlayerDefineKindData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerDefineKindTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerDefineKind");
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
            PlayerDefineKindData data = new PlayerDefineKindData();

            int i = 0;

            data.cardKindTID = int.Parse(buffer[i++]);
            data.nameStringTID = int.Parse(buffer[i++]);

            // A repeated cardKindTID makes Dictionary.Add throw, which ends the load at that row.
            dicData.Add(data.cardKindTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerDefineKindData GetData(int TID)
    {
        PlayerDefineKindData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        // Returns null for an unknown kind, so callers must check the result before reading name.
        return data;
    }
}
