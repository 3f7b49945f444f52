/*
 * Loads the PlayerReportBatter table into a dictionary keyed by report TID, each row holding
 * thirteen course values and eight hit weights. Rows are looked up through Inst after Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerReportBatterData
{
    public int reportBatterTID;
    public int[] courseAVG;
    public int[] hitWeight;

    public PlayerReportBatterData()
    {
        // The course array has 14 slots but only 1 to 13 are loaded, so slot 0 stays 0; the eight
        // hit weights fill slots 0 to 7.
        courseAVG = new int[14];
        hitWeight = new int[8];

    }
}

public class PlayerReportBatterTBL : Singleton<PlayerReportBatterTBL>, ITable
{
    private Dictionary<int, PlayerReportBatterData> dicData;

    public PlayerReportBatterTBL()
    {
        dicData = new Dictionary<int, PlayerReportBatterData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerReportBatterTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerReportBatter");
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
            PlayerReportBatterData data = new PlayerReportBatterData();

            int i = 0;

            // A row is 22 columns: the TID, then 13 course values, then 8 hit weights. A short row
            // throws, and a repeated TID makes Add throw.
            data.reportBatterTID = int.Parse(buffer[i++]);

            for (int cnt = 1; cnt < 14; cnt++)
                data.courseAVG[cnt] = int.Parse(buffer[i++]);
            
            for (int cnt = 0; cnt < 8; cnt++)
                data.hitWeight[cnt] = int.Parse(buffer[i++]);
            
            dicData.Add(data.reportBatterTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerReportBatterData GetData(int reportBatterID)
    {
        PlayerReportBatterData data = null;

        // Missing IDs are logged as errors and give null.
        if (false == Inst.dicData.TryGetValue(reportBatterID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : player({1}) is not exists!", Inst.ToString(), reportBatterID);
        }
        
        return data;
    }
}
