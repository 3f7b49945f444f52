/*
 * Reads the equipment table, one TID per row, into a dictionary keyed by that TID, and serves
 * lookups by TID through the singleton instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerEquipData
{
    public int TID;
}

// 선수 장비 TBL
// Row: TID
//==================================================================================================
public class EquipListTBL : Singleton<EquipListTBL>, ITable
{
    private Dictionary<int, PlayerEquipData> dicData;

    public EquipListTBL()
    {
        dicData = new Dictionary<int, PlayerEquipData>();
    }

    override public string ToString()
    {
        return string.Format("EquipListTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "EquipList");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Adds to what the dictionary already holds; a TID that is already there makes Dictionary.Add
    /// throw, and a file that cannot be opened returns false with nothing read.
    /// </summary>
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
            PlayerEquipData data = new PlayerEquipData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);

            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// Returns null and logs an error when the TID is not in the table, which includes any call
    /// made before Initialize has run.
    /// </summary>
    static public PlayerEquipData GetData(int TID)
    {
        PlayerEquipData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
