/*
 * Loads one float per line, from the first column of "AddPitcher", into a list addressed by
 * AddPitcherData. LoadData accepts exactly 20 rows. GetData turns the enum value into the list
 * index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AddPitcherTBL : Singleton<AddPitcherTBL>, ITable
{
    List<float> data = null;

    public AddPitcherTBL()
    {
        data = new List<float>();
    }

    public override string ToString()
    {
        return string.Format("AddPitcherTBL({0})", data.Count);
    }
    public bool Initialize()
    {
        return LoadData("TBL", "AddPitcher");
    }

    public void Destroy()
    {
        data.Clear();
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (!reader.Open(path, file, false))
            return false;

        string[] words;
        while (reader.ReadLine(out words))
            data.Add(float.Parse(words[0], System.Globalization.CultureInfo.InvariantCulture));

        reader.Close();

        // Any other row count clears the list and returns false. With the list empty, each GetData
        // call logs an error and returns 0 until a valid file is loaded.
        if (data.Count != 20)
        {
            data.Clear();
            return false;
        }
        return true;
    }

    public static float GetData(AddPitcherData ruleValue)
    {
        // An enum value at or beyond the stored count logs an error and returns 0 rather than
        // throwing.
        if (Singleton<AddPitcherTBL>.Inst.data.Count <= (int)ruleValue)
        {
            Debug.LogErrorFormat("[TBL] {0} : rule({1}) find failed!", Singleton<AddPitcherTBL>.Inst.ToString(), ruleValue);
            return 0;
        }
        return Singleton<AddPitcherTBL>.Inst.data[(int)ruleValue];
    }
}
