/*
 * Loads the starting-lineup rows for a newly created club from the MyClubCreateTeamLineup table
 * and returns the rows for one team TID. Parsing is handed to GroupList through ParseRow, and
 * Initialize must run before GetData is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubCreateTeamLineupData
{
    public int teamTID;
    public int cardTID;
    public int lineupIndex;
    public int position;        // PlayerPosition
}

// 마이클럽 팀 생성 라인업 TBL : teamTID, cardTID, lineupIndex, position
public class MyClubCreateTeamLineupTBL : Singleton<MyClubCreateTeamLineupTBL>, ITable
{
    private GroupList<MyClubCreateTeamLineupData> lstData = new GroupList<MyClubCreateTeamLineupData>("MyClubCreateTeamLineupTBL", ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "MyClubCreateTeamLineup");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    /// <summary>
    /// Reads four integer columns in order. A short row or a non-numeric cell throws from the array
    /// index or int.Parse. The out teamTID is the key GetData is later called with.
    /// </summary>
    private static MyClubCreateTeamLineupData ParseRow(string[] buffer, out int teamTID)
    {
        MyClubCreateTeamLineupData data = new MyClubCreateTeamLineupData();

        int index = 0;
        data.teamTID = int.Parse(buffer[index++]);
        data.cardTID = int.Parse(buffer[index++]);
        data.lineupIndex = int.Parse(buffer[index++]);
        data.position = int.Parse(buffer[index++]);

        teamTID = data.teamTID;
        return data;
    }

    public static List<MyClubCreateTeamLineupData> GetData(int teamTID)
    {
        return Inst.lstData.GetList(teamTID, "team");
    }
}
