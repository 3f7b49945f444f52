/*
 * Loads the ShopIntro table into a map keyed by the ShopIntro enum. Each entry points a shortcut
 * position at a shop kind TID and a category TID from ShopCategoryTBL. GetData reads through the
 * singleton instance, and for a key that was never loaded it logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopIntroData
{
    public ShopIntro intro;         // 바로가기 위치
    public int shopKind;            // 상점 종류 (ShopCategoryTBL kindTID)
    public int shopCategory;        // 상점 분류 (ShopCategoryTBL TID)
}

// 상점 바로가기 TBL (key : ShopIntro)
// Row: intro(ShopIntro),shopKind,shopCategory
//==================================================================================================
public class ShopIntroTBL : Singleton<ShopIntroTBL>, ITable
{
    private Dictionary<ShopIntro, ShopIntroData> dicData;

    public ShopIntroTBL()
    {
        dicData = new Dictionary<ShopIntro, ShopIntroData>();
    }

    override public string ToString()
    {
        return string.Format("ShopIntroTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "ShopIntro");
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
            ShopIntroData data = new ShopIntroData();

            int i = 0;

            // The first column is cast to ShopIntro with no range check, so an integer the enum
            // does not define still becomes a key.
            data.intro = (ShopIntro)int.Parse(buffer[i++]);
            data.shopKind = int.Parse(buffer[i++]);
            data.shopCategory = int.Parse(buffer[i++]);

            // A repeated intro value throws from Dictionary.Add and stops the rest of the file
            // from loading.
            dicData.Add(data.intro, data);
        }

        reader.Close();

        // An open file with no rows still returns true, leaving the map empty, so every later
        // GetData returns null.
        return true;
    }

    static public ShopIntroData GetData(ShopIntro intro)
    {
        ShopIntroData data = null;

        if (false == Inst.dicData.TryGetValue(intro, out data))
        {
            // An enum value formats by its name here, or as its number if the enum does not define
            // it.
            Debug.LogErrorFormat("[TBL] {0} : intro({1}) is not exists!", Inst.ToString(), intro);
        }

        return data;
    }
}
