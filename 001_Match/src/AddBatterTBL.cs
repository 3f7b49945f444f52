/*
 * Loads one float per line, from the first column of "AddBatter", into a list indexed by
 * AddBatterData. LoadData accepts the file only when it has exactly 68 rows. GetData casts the
 * enum to a list index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AddBatterTBL : Singleton<AddBatterTBL>, ITable
{
    List<float> data = null;

    public AddBatterTBL()
    {
        data = new List<float>();
    }

    public override string ToString()
    {
        return string.Format("AddBatterTBL({0})", data.Count);
    }
    public bool Initialize()
    {
        return LoadData("TBL", "AddBatter");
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

        // A row count other than 68, say 67 or 69, empties the list and makes Initialize return
        // false. After that, every GetData call logs an error and returns 0.
        if (data.Count != 68)
        {
            data.Clear();
            return false;
        }
        return true;
    }

    public static float GetData(AddBatterData ruleValue)
    {
        // Any enum value at or beyond the loaded count logs an error and returns 0 instead of
        // throwing.
        if (Singleton<AddBatterTBL>.Inst.data.Count <= (int)ruleValue)
        {
            Debug.LogErrorFormat("[TBL] {0} : rule({1}) find failed!", Singleton<AddBatterTBL>.Inst.ToString(), ruleValue);
            return 0;
        }
        return Singleton<AddBatterTBL>.Inst.data[(int)ruleValue];
    }
}
