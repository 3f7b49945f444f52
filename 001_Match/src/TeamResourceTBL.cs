/*
 * Loads the team resource table into a dictionary keyed by teamTID, where each row gives two
 * emblem sprite names. Lookups go through the static GetData on the singleton, and a missing
 * teamTID logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamResourceData
{
    public int teamTID;
    public string emblem_430;       // 팀 마크 스프라이트 (430 아틀라스)
    public string emblem_700;       // 팀 마크 스프라이트 (700)
}

// 팀 리소스 TBL (key : teamTID)
// Row: teamTID,emblem_430,emblem_700
//==================================================================================================
public class TeamResourceTBL : Singleton<TeamResourceTBL>, ITable
{
    private Dictionary<int, TeamResourceData> dicData;

    public TeamResourceTBL()
    {
        dicData = new Dictionary<int, TeamResourceData>();
    }

    override public string ToString()
    {
        return string.Format("TeamResourceTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "TeamResource");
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
            TeamResourceData data = new TeamResourceData();

            int i = 0;

            // Columns are read in fixed order: teamTID, emblem_430, emblem_700. A non-numeric
            // teamTID throws, and a repeated teamTID throws at Add below.
            data.teamTID = int.Parse(buffer[i++]);
            data.emblem_430 = buffer[i++];
            data.emblem_700 = buffer[i++];

            dicData.Add(data.teamTID, data);
        }

        reader.Close();

        return true;
    }

    static public TeamResourceData GetData(int TID)
    {
        TeamResourceData data = null;

        // Until Initialize has loaded the table, every lookup lands here and returns null.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
