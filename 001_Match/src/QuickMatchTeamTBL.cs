/*
 * Loads the teams offered in quick match, each with its team group, and keeps the rows in file
 * order. QuickMatchTeamSelectUI.Apply walks GetDataList in that order to build the team picker and
 * to find the group of the team it starts on.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchTeamData
{
    public int teamTID;
    public int teamGroupTID;
}

// 퀵매치 선택 가능 팀 TBL : teamTID, teamGroupTID
public class QuickMatchTeamTBL : Singleton<QuickMatchTeamTBL>, ITable
{
    private List<QuickMatchTeamData> listData;

    public QuickMatchTeamTBL()
    {
        listData = new List<QuickMatchTeamData>();
    }

    public override string ToString() { return string.Format("QuickMatchTeamTBL({0})", listData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchTeam"));
    }

    public void Destroy()
    {
        listData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        // Returns false when the file cannot be opened. The version is read but not used.
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            QuickMatchTeamData data = new QuickMatchTeamData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.teamGroupTID = int.Parse(buffer[index++]);

            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    public static List<QuickMatchTeamData> GetDataList()
    {
        // Returns the table's own list, not a copy, so a caller that changes it changes the table.
        return Inst.listData;
    }
}
