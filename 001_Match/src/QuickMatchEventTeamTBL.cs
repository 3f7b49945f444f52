/*
 * Reads the event-team table into a flat list of team TID and team group TID pairs, kept in file
 * order, and hands the whole list out through GetDataList.
 */
using UnityEngine;
using System.Collections.Generic;

// 퀵매치 이벤트 팀 TBL (행은 QuickMatchTeamData) : teamTID, teamGroupTID
public class QuickMatchEventTeamTBL : Singleton<QuickMatchEventTeamTBL>, ITable
{
    private List<QuickMatchTeamData> listData;

    public QuickMatchEventTeamTBL()
    {
        listData = new List<QuickMatchTeamData>();
    }

    public override string ToString() { return string.Format("QuickMatchEventTeamTBL({0})", listData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchEventTeam"));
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
            QuickMatchTeamData data = new QuickMatchTeamData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.teamGroupTID = int.Parse(buffer[index++]);

            // Rows are appended without a key check, so a repeated teamTID appears twice in the
            // list.
            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    public static List<QuickMatchTeamData> GetDataList()
    {
        // Returns the stored list itself, so a caller that changes it changes the table until
        // Destroy clears it.
        return Inst.listData;
    }
}
