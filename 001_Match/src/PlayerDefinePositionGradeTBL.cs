/*
 * Loads grade rows into a list and maps an integer stat average to a grade name by inclusive
 * range. Rows are kept in file order, with no sorting and no key checks. Initialize must run
 * before GetGradeName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDefinePositionGradeData
{
    public int TID;
    public string gradeName;        // 등급 (S, A, B, C, D, F)
    public int minStat;             // 능력 평균 최소 (포함)
    public int maxStat;             // 능력 평균 최대 (포함)
}

// 능력 평균 등급 TBL
// Row: TID,gradeName,minStat,maxStat
//==================================================================================================
public class PlayerDefinePositionGradeTBL : Singleton<PlayerDefinePositionGradeTBL>, ITable
{
    private List<PlayerDefinePositionGradeData> lstData;

    public PlayerDefinePositionGradeTBL()
    {
        lstData = new List<PlayerDefinePositionGradeData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerDefinePositionGradeTBL({0})", lstData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerDefinePositionGrade");
    }

    public void Destroy()
    {
        lstData.Clear();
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
            PlayerDefinePositionGradeData data = new PlayerDefinePositionGradeData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);
            data.gradeName = buffer[i++];
            data.minStat = int.Parse(buffer[i++]);
            data.maxStat = int.Parse(buffer[i++]);

            // Rows are appended in file order, so where ranges overlap the earlier row wins in
            // GetGradeName.
            lstData.Add(data);
        }

        reader.Close();

        return true;
    }

    /// <summary> 능력 평균의 등급 이름 (범위 밖이면 빈 문자열) </summary>
    static public string GetGradeName(int statAVG)
    {
        // Linear scan that returns the first row whose inclusive range holds the value. For
        // example, with rows 90–100 S and 80–89 A, 89 gives A and 90 gives S.
        foreach (PlayerDefinePositionGradeData data in Inst.lstData)
        {
            if (data.minStat <= statAVG && statAVG <= data.maxStat)
            {
                return data.gradeName;
            }
        }

        // A value outside every range, or an empty list, logs an error and yields an empty string.
        Debug.LogErrorFormat("[TBL] {0} : stat({1}) has no grade!", Inst.ToString(), statAVG);
        return string.Empty;
    }
}
