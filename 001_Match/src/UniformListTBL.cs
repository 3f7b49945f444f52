/*
 * Loads the team uniform table into two lookups, one by uniform TID and one by the home or away
 * TeamPartsTBL TID it uses. Initialize must run before either static GetData method, and Destroy
 * empties both lookups. GetData logs an error for an unknown TID, while GetData_TeamPartsTID just
 * returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniformListData
{
    public int TID;                 // 유니폼 TID (teamUniformTID)
    public int homeTID;             // 홈 유니폼 TeamPartsTBL TID
    public int awayTID;             // 원정 유니폼 TeamPartsTBL TID
    public bool useBackName;        // 등 이름 표시
}

// 팀 유니폼 TBL
// Row: TID,homeTID,awayTID,useBackName(0/1)
//==================================================================================================
public class UniformListTBL : Singleton<UniformListTBL>, ITable
{
    private Dictionary<int, UniformListData> dicData;
    /// <summary>
    /// When several uniforms share a home or away parts TID, the first row read keeps it, and later
    /// rows are not reachable through it.
    /// </summary>
    private Dictionary<int, UniformListData> dicTeamParts;     // key : TeamPartsTBL TID (home, away)

    public UniformListTBL()
    {
        dicData = new Dictionary<int, UniformListData>();
        dicTeamParts = new Dictionary<int, UniformListData>();
    }

    override public string ToString()
    {
        return string.Format("UniformListTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "UniformList");
    }

    public void Destroy()
    {
        dicData.Clear();
        dicTeamParts.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // If the table can't be opened, both lookups are left as they were and Initialize reports
        // false.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            UniformListData data = new UniformListData();

            int i = 0;

            // Each row must hold at least four numeric columns in this order; a non-numeric column
            // makes int.Parse throw and ends the load.
            data.TID = int.Parse(buffer[i++]);
            data.homeTID = int.Parse(buffer[i++]);
            data.awayTID = int.Parse(buffer[i++]);
            // Only the value 1 turns the back name on; 0 or any other number turns it off.
            data.useBackName = int.Parse(buffer[i++]) == 1;

            // Uniform TIDs must be unique: a repeated TID makes Dictionary.Add throw.
            dicData.Add(data.TID, data);

            if (false == dicTeamParts.ContainsKey(data.homeTID)) dicTeamParts.Add(data.homeTID, data);
            // If homeTID equals awayTID, the check above already added it, so the uniform gets a
            // single entry.
            if (false == dicTeamParts.ContainsKey(data.awayTID)) dicTeamParts.Add(data.awayTID, data);
        }

        reader.Close();

        return true;
    }

    static public UniformListData GetData(int TID)
    {
        UniformListData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : uniform({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }

    /// <summary> 홈/원정 TeamPartsTBL TID 로 검색 (없으면 null) </summary>
    static public UniformListData GetData_TeamPartsTID(int teamPartsTID)
    {
        UniformListData data = null;

        Inst.dicTeamParts.TryGetValue(teamPartsTID, out data);

        return data;
    }
}
