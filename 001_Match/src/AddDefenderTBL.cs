/*
 * Loads one float per line, from the first column of "AddDefender", into a list read by
 * AddDefenderData index. LoadData requires exactly 44 rows. GetData casts the enum to the list
 * position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AddDefenderTBL : Singleton<AddDefenderTBL>, ITable
{
    List<float> data = null;

    public AddDefenderTBL()
    {
        data = new List<float>();
    }

    public override string ToString()
    {
        return string.Format("AddDefenderTBL({0})", data.Count);
    }
    public bool Initialize()
    {
        return LoadData("TBL", "AddDefender");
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

        // With 43 or 45 rows the list is cleared and Initialize returns false. Every later GetData
        // call then logs and returns 0, because the list is empty.
        if (data.Count != 44)
        {
            data.Clear();
            return false;
        }
        return true;
    }

    public static float GetData(AddDefenderData ruleValue)
    {
        // An enum value at or past the stored count logs an error and yields 0 instead of an
        // exception.
        if (Singleton<AddDefenderTBL>.Inst.data.Count <= (int)ruleValue)
        {
            Debug.LogErrorFormat("[TBL] {0} : rule({1}) find failed!", Singleton<AddDefenderTBL>.Inst.ToString(), ruleValue);
            return 0;
        }
        return Singleton<AddDefenderTBL>.Inst.data[(int)ruleValue];
    }
}
