/*
 * Loads the PartsItem table into a dictionary keyed by TID and serves lookups by TID. Initialize
 * reads every row through TableReader; GetData reads the singleton's dictionary, so Initialize
 * must run first, and Destroy empties it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PartsItemData
{
    public int TID;                 // 파츠 TID
    public partsType type;          // 파츠 종류
    public string name;             // 내부 이름
    public string resource;         // 리소스 이름
    public raceType race;           // 인종 전용 파츠 (none : 공통)
    public int racevalue;           // 피부색 (인종 전용 파츠)
}

// 파츠 아이템 TBL
// Row: TID,type(partsType),name,resource,race(raceType),racevalue
//==================================================================================================
public class PartsItemTBL : Singleton<PartsItemTBL>, ITable
{
    private Dictionary<int, PartsItemData> dicData;

    public PartsItemTBL()
    {
        dicData = new Dictionary<int, PartsItemData>();
    }

    override public string ToString()
    {
        return string.Format("PartsItemTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PartsItem");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // A failed open returns false before any row is read, so Initialize reports the failure.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            PartsItemData data = new PartsItemData();

            int i = 0;

            // Columns are taken by position in the Row order above; a non-numeric field makes
            // int.Parse throw, and so does a row with too few fields.
            data.TID = int.Parse(buffer[i++]);
            data.type = (partsType)int.Parse(buffer[i++]);
            data.name = buffer[i++];
            data.resource = buffer[i++];
            data.race = (raceType)int.Parse(buffer[i++]);
            data.racevalue = int.Parse(buffer[i++]);

            // Add throws on a repeated TID, so each TID may appear in only one row.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public PartsItemData GetData(int TID)
    {
        PartsItemData data = null;

        // A missing TID logs an error and returns null, so callers must check the result.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
