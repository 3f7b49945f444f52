/*
 * Loads the quick-match default option table once into a dictionary keyed by mode and serves
 * lookups from the singleton. Initialize must run before GetData, and Destroy empties the table.
 * Each row gives a mode and the TID of a play-type option, which is resolved separately through
 * QuickMatchPlayTypeOptionTBL.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchDefaultOptionData
{
    public QuickMatch.Mode mode;
    public int playTypeOptionTID;        // QuickMatchPlayTypeOptionTBL TID
}

// 퀵매치 모드별 기본 옵션 TBL : mode, playTypeOptionTID
public class QuickMatchDefaultOptionTBL : Singleton<QuickMatchDefaultOptionTBL>, ITable
{
    /// <summary>
    /// Keyed by the integer value of the mode, so each mode holds at most one row.
    /// </summary>
    private Dictionary<int, QuickMatchDefaultOptionData> dicData;

    public QuickMatchDefaultOptionTBL()
    {
        dicData = new Dictionary<int, QuickMatchDefaultOptionData>();
    }

    public override string ToString() { return string.Format("QuickMatchDefaultOptionTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchDefaultOption"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            QuickMatchDefaultOptionData data = new QuickMatchDefaultOptionData();

            int index = 0;
            // Columns are read in a fixed order, mode first and then the option TID; int.Parse
            // throws if a cell is not an integer, and that aborts the load.
            data.mode = (QuickMatch.Mode)int.Parse(buffer[index++]);
            data.playTypeOptionTID = int.Parse(buffer[index++]);

            // Dictionary.Add throws on a second row with the same mode instead of overwriting the
            // first.
            dicData.Add((int)data.mode, data);
        }

        tr.Close();

        return true;
    }

    public static QuickMatchDefaultOptionData GetData(QuickMatch.Mode mode)
    {
        QuickMatchDefaultOptionData data = null;
        // A missing mode logs an error and returns null, so callers must check the result.
        if (Inst.dicData.TryGetValue((int)mode, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : mode({1}) is not exists!", Inst.ToString(), mode);
        }
        return data;
    }
}
