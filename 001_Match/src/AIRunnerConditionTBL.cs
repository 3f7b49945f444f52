/*
 * Loads "AIRunnerCondition" rows into AIRunnerConditionData records and answers lookups by runner
 * base and steal chance, with situation as an optional third key. LoadData appends one record per
 * line in file order. Both GetData overloads scan that list from the top, so row order in the
 * table decides which row wins when keys repeat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AIRunnerConditionData
{
    public int runnerBase = 0;              //  1-1루수, 2-2루수
    public int runnerSpeedMin = 0;          //  시도기준 스피드 범위 최솟값
    public int runnerSpeedMax = 0;          //  시도기준 스피드 범위 최댓값
    public int stealChance = 0;             //  도루주기, 1-2구, 2-3구, 3-4구

    public float stealTryMin = 0;           //  스틸시도확률 최솟값
    public float stealTryMax = 0;           //  스틸시도확률 최댓값
    public int situationID = 0;             //  상황조건 (플레이어 상황정보 확인)
}

public class AIRunnerConditionTBL : Singleton<AIRunnerConditionTBL>, ITable
{
    List<AIRunnerConditionData> listData = null;

    public AIRunnerConditionTBL()
    {
        listData = new List<AIRunnerConditionData>();
    }

    public override string ToString()
    {
        return string.Format("AIRunnerConditionTBL({0})", listData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIRunnerCondition");
    }

    public void Destroy()
    {
        listData.Clear();
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (!reader.Open(path, file, false))
            return false;

        string[] words;

        while (reader.ReadLine(out words))
        {
            AIRunnerConditionData data = new AIRunnerConditionData();
            // Seven columns are read in order: four integers, two floats, then the situation
            // integer. A row with fewer cells throws.
            int index = 0;

            data.runnerBase = int.Parse(words[index++]);
            data.runnerSpeedMin = int.Parse(words[index++]);
            data.runnerSpeedMax = int.Parse(words[index++]);
            data.stealChance = int.Parse(words[index++]);

            // The floats are parsed with the invariant culture, so a decimal point is read the
            // same way whatever the device locale is.
            data.stealTryMin = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
            data.stealTryMax = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
            data.situationID = int.Parse(words[index++]);

            listData.Add(data);
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// Linear scan that ignores situationID. For runnerBase 1 and stealChance 2 it returns the
    /// first such row in file order, even if other rows with those keys carry different situations.
    /// It returns null when nothing matches or the table is not loaded.
    /// </summary>
    public static AIRunnerConditionData GetData(int runnerBase, int stealChance)
    {
        foreach (AIRunnerConditionData data in Singleton<AIRunnerConditionTBL>.Inst.listData)
        {
            if (data.runnerBase == runnerBase && data.stealChance == stealChance)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Same scan, with situationID also required to match. It returns null when no row has all
    /// three keys.
    /// </summary>
    public static AIRunnerConditionData GetData(int runnerBase, int stealChance, int situationID)
    {
        foreach (AIRunnerConditionData data in Singleton<AIRunnerConditionTBL>.Inst.listData)
        {
            if (data.runnerBase == runnerBase && data.stealChance == stealChance && data.situationID == situationID)
                return data;
        }
        return null;
    }
}
