/*
 * Loads the PlayerStat table into a dictionary keyed by card TID, each row giving an overall
 * value, ten stats and 21 detail values. Lookups, a count and the whole dictionary are served
 * through Inst after Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerStatData
{
    public int cardTID;
    public int overall;       // 종합패스
    public int[] stats;      // 클릭시
    public int[] detailStats;// 클릭시 증감치
}

public class PlayerStatTBL : Singleton<PlayerStatTBL>, ITable
{
    private Dictionary<int, PlayerStatData> dicData;

    public PlayerStatTBL()
    {
        dicData = new Dictionary<int, PlayerStatData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerStatTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerStat");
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
            PlayerStatData data = new PlayerStatData();

            int i = 0;

            data.cardTID = int.Parse(buffer[i++]);
            // The two columns after the card TID are skipped and not stored.
            i++;
            i++;
            data.overall= int.Parse(buffer[i++]);
            data.stats = new int[10]; 
            data.detailStats = new int[21];
            // Each stat is followed by its two detail values, so place 3 fills stats[3],
            // detailStats[6] and detailStats[7]. A row needs 35 columns: TID, two skipped,
            // overall, 30 from this loop and one last detail value.
            for (int place = 0; place < 10; place++)
            {
                data.stats[place] = int.Parse(buffer[i++]);
                data.detailStats[place * 2] = int.Parse(buffer[i++]);
                data.detailStats[place * 2 + 1] = int.Parse(buffer[i++]);
            }
            // The 21st detail value has no stat of its own and sits last in the row.
            data.detailStats[20] = int.Parse(buffer[i++]);

            dicData.Add(data.cardTID, data);
        }

        reader.Close();

        return true;
    }

    static public int GetCount()
    {
        return Inst.dicData.Count;
    }
    static public PlayerStatData GetData(int cardTID)
    {
        PlayerStatData data = null;

        if (false == Inst.dicData.TryGetValue(cardTID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : player({1}) is not exists!", Inst.ToString(), cardTID);
        }

        return data;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    static public Dictionary<int, PlayerStatData> GetPlayerDataList()
    {
        return Inst.dicData;
    }
}
