/*
 * Loads the PlayerReportPitcher table into a dictionary keyed by report TID, each row holding
 * thirteen course weights and eight pitch weights. Lookups go through Inst once Initialize has
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerReportPitcherData
{
    public int reportPitcherTID;
    public int[] courseWeight;
    public int[] pitchWeight;

    public PlayerReportPitcherData()
    {
        // courseWeight is sized 14 while the loader writes only slots 1 to 13, leaving slot 0 at 0
        // for every row; pitchWeight uses all eight slots.
        courseWeight = new int[14];
		pitchWeight = new int[8];
    }
}

public class PlayerReportPitcherTBL : Singleton<PlayerReportPitcherTBL>, ITable
{
    private Dictionary<int, PlayerReportPitcherData> dicData;

    public PlayerReportPitcherTBL()
    {
        dicData = new Dictionary<int, PlayerReportPitcherData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerReportPitcherTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerReportPitcher");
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
            PlayerReportPitcherData data = new PlayerReportPitcherData();

            int i = 0;

            // Column layout matches the batter report, 22 columns in all: TID, 13 course weights,
            // 8 pitch weights. Missing columns throw IndexOutOfRangeException, and duplicate TIDs
            // throw from Add.
            data.reportPitcherTID = int.Parse(buffer[i++]);
           
             for (int cnt = 1; cnt < 14; cnt++)
                data.courseWeight[cnt] = int.Parse(buffer[i++]);

            for (int cnt = 0; cnt < 8; cnt++)
                data.pitchWeight[cnt] = int.Parse(buffer[i++]);

            dicData.Add(data.reportPitcherTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerReportPitcherData GetData(int reportPitcherID)
    {
        PlayerReportPitcherData data = null;

        // A missing ID is logged as an error and null is returned.
        if (false == Inst.dicData.TryGetValue(reportPitcherID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : player({1}) is not exists!", Inst.ToString(), reportPitcherID);
        }
        
        return data;
    }
}
