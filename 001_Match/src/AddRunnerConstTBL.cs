/*
 * Loads one float per line, from the first column of "AddRunner", into a list indexed by
 * AddRunnerConstType. LoadData requires exactly 33 rows. GetData turns the enum value into a list
 * position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AddRunnerConstTBL : Singleton<AddRunnerConstTBL>, ITable
{
    List<float> data = null;

    public AddRunnerConstTBL()
    {
        data = new List<float>();
    }

    public override string ToString()
    {
        // The label reads "AddRunner" rather than the class name, and every log line from GetData
        // carries that label.
        return string.Format("AddRunner({0})", data.Count);
    }
    public bool Initialize()
    {
        return LoadData("TBL", "AddRunner");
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

        // Any other row count, such as 32 or 34, clears the list and reports failure. Afterwards
        // every GetData call logs an error and returns 0.
        if (data.Count != 33)
        {
            data.Clear();
            return false;
        }
        return true;
    }

    public static float GetData(AddRunnerConstType type)
    {
        // An enum value at or beyond the stored count logs an error and yields 0 instead of
        // throwing.
        if (Singleton<AddRunnerConstTBL>.Inst.data.Count <= (int)type)
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", Singleton<AddRunnerConstTBL>.Inst.ToString(), type);
            return 0;
        }
        return Singleton<AddRunnerConstTBL>.Inst.data[(int)type];
    }
}
