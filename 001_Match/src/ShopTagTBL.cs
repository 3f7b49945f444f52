/*
 * Loads the ShopTag table into a map keyed by tag TID. Each entry holds a name string TID and two
 * color IDs. GetData reads through the singleton instance, and for an unknown TID it logs an error
 * and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopTagData
{
    public int TID;
    /// <summary>
    /// Holds the second column parsed as an integer, so it is a string TID and not the text itself.
    /// </summary>
    public int name;                // 태그 이름 스트링 TID (UIUtil.SetText)
    public int nameColorID;         // 이름 색 (ColorRegister)
    public int backColorID;         // 배경 색 (ColorRegister)
}

// 상점 태그 TBL
// Row: TID,nameStringTID,nameColorID,backColorID
//==================================================================================================
public class ShopTagTBL : Singleton<ShopTagTBL>, ITable
{
    private Dictionary<int, ShopTagData> dicData;

    public ShopTagTBL()
    {
        dicData = new Dictionary<int, ShopTagData>();
    }

    override public string ToString()
    {
        return string.Format("ShopTagTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "ShopTag");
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
            ShopTagData data = new ShopTagData();

            int i = 0;

            // Columns are read in a fixed order: TID, name, name color, back color. A row with
            // fewer than four fields throws before anything is stored.
            data.TID = int.Parse(buffer[i++]);
            data.name = int.Parse(buffer[i++]);
            data.nameColorID = int.Parse(buffer[i++]);
            data.backColorID = int.Parse(buffer[i++]);

            // A duplicate TID throws from Dictionary.Add and stops the load.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        // Returns true even when the file has no rows, which leaves the map empty.
        return true;
    }

    static public ShopTagData GetData(int TID)
    {
        ShopTagData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
