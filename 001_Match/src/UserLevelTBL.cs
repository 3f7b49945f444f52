/*
 * Loads the account level table from TBL/UserLevel, sorts it by level, and turns a cumulative
 * experience total into an account level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserLevelData
{
    public int level;               // 계정 레벨
    public long needExp;            // 이 레벨이 되는 누적 경험치
}

// 계정 레벨 TBL
// Row: level,needExp (누적, 레벨 오름차순)
//==================================================================================================
public class UserLevelTBL : Singleton<UserLevelTBL>, ITable
{
    private List<UserLevelData> lstData;

    public UserLevelTBL()
    {
        lstData = new List<UserLevelData>();
    }

    override public string ToString()
    {
        return string.Format("UserLevelTBL({0})", lstData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "UserLevel");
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
            UserLevelData data = new UserLevelData();

            int i = 0;

            data.level = int.Parse(buffer[i++]);
            data.needExp = long.Parse(buffer[i++]);

            lstData.Add(data);
        }

        reader.Close();

        // GetLevel stops at the first row it has not reached, so the rows must run in ascending
        // level order; sorting here gives that order whatever order the file lists them in.
        lstData.Sort((left, right) => left.level.CompareTo(right.level));

        return true;
    }

    /// <summary> 누적 경험치로 계정 레벨 계산 </summary>
    static public int GetLevel(long exp)
    {
        // The level starts at 1, so an empty table, or an exp below every row's needExp, gives
        // level 1.
        int level = 1;

        foreach (UserLevelData data in Inst.lstData)
        {
            // With rows (1, 0), (2, 100) and (3, 250), exp 180 passes levels 1 and 2, stops at
            // level 3 and returns 2; exp 250 returns 3.
            if (data.needExp > exp)
            {
                break;
            }
            level = data.level;
        }

        return level;
    }
}
