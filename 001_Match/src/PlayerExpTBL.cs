/*
 * Loads the PlayerExp table, one row per TID with 99 experience values indexed by training count,
 * and looks values up through Inst. Initialize must succeed before GetData or GetExp is used.
 */
using System;
using System.Collections.Generic;
using DATA;
using UnityEngine;

public class PlayerExpData
{
    public int TID;
    public List<int> exp;

    public PlayerExpData(int capacity = 0)
    {
        exp = new List<int>(capacity);
    }

    /// <summary>
    /// Indexes the list directly, so a count outside 0 to 98 throws ArgumentOutOfRangeException
    /// instead of returning 0.
    /// </summary>
    public int GetExp(int trainingCount)
    {
        return exp[trainingCount];
    }
}

public class PlayerExpTBL : Singleton<PlayerExpTBL>, ITable
{
    private Dictionary<int, PlayerExpData> dicData;

    /// <summary>
    /// Fixed number of values after the TID in every row; a shorter row makes the parse loop throw.
    /// </summary>
    private int colCount { get { return 99; } }

    public PlayerExpTBL()
    {
        dicData = new Dictionary<int, PlayerExpData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerExpTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerExp");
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
            PlayerExpData data = new PlayerExpData(colCount);

            int i = 0;

            data.TID = int.Parse(buffer[i++]);

            for (int j = 0; j < colCount; j++)
            {
                data.exp.Add(int.Parse(buffer[i++]));
            }
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerExpData GetData(int TID)
    {
        PlayerExpData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : playerExp({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }

    static public int GetExp(int TID, int trainingCount)
    {
        // Only counts 1 to 98 are looked up, so slot 0 is not reachable here. An out-of-range
        // count or a missing TID gives 0, and (TID, 5) returns the sixth value after the TID
        // column.
        if (0 < trainingCount && trainingCount < Inst.colCount)
        {
            PlayerExpData data = GetData(TID);

            if (data != null)
            {
                return data.exp[trainingCount];
            }
        }

        return 0;
    }
}
