/*
 * Loads the season AI player training table as a flat list in file order. Each row holds a level,
 * a pitcher flag, a training count and 21 stat bonuses, and GetTraining scans that list through
 * the singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonPlayerTrainingData
{
    public const int STAT_COUNT = 21;   // PlayerDetailStat 개수

    public int level;               // 시즌 레벨
    public bool isPitcher;
    public int trainingCount;
    public int[] addStats;          // PlayerDetailStat 순서의 훈련 추가 스탯

    public SeasonPlayerTrainingData()
    {
        addStats = new int[STAT_COUNT];
    }
}

// 마이클럽 시즌 AI 선수 훈련 TBL : level, isPitcher(0/1), trainingCount, addStat x 21
public class SeasonPlayerTrainingTBL : Singleton<SeasonPlayerTrainingTBL>, ITable
{
    private List<SeasonPlayerTrainingData> listData;

    public SeasonPlayerTrainingTBL()
    {
        listData = new List<SeasonPlayerTrainingData>();
    }

    public override string ToString() { return string.Format("SeasonPlayerTrainingTBL({0})", listData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "SeasonPlayerTraining"));
    }

    public void Destroy()
    {
        listData.Clear();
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
            SeasonPlayerTrainingData data = new SeasonPlayerTrainingData();

            int index = 0;
            data.level = int.Parse(buffer[index++]);
            // Any nonzero value reads as true, so 0 gives false and 1 or any other number gives
            // true.
            data.isPitcher = int.Parse(buffer[index++]) != 0;
            data.trainingCount = int.Parse(buffer[index++]);
            // The 21 bonuses follow the three fixed columns, so each row needs 24 columns; a short
            // row makes the buffer indexing throw.
            for (int i = 0; i < data.addStats.Length; i++)
            {
                data.addStats[i] = int.Parse(buffer[index++]);
            }

            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    public static SeasonPlayerTrainingData GetTraining(int level, bool isPitcher)
    {
        // The first row matching both the level and the pitcher flag wins, so a duplicated pair
        // leaves the later rows unreachable. No match logs an error and returns null.
        for (int i = 0; i < Inst.listData.Count; i++)
        {
            if (Inst.listData[i].level == level && Inst.listData[i].isPitcher == isPitcher)
                return Inst.listData[i];
        }

        Debug.LogErrorFormat("[TBL] {0} : level({1}) pitcher({2}) is not exists!", Inst.ToString(), level, isPitcher);
        return null;
    }
}
