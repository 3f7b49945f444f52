/*
 * Lists the opponent teams for each placement match round. The MyClubPlacementMatchTeam table is
 * loaded into a GroupList, and GetList queries it by round number.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubPlacementMatchTeamData
{
    public int round;       // 배치 경기 회차 (1..)
    public int teamTID;
}

// 마이클럽 배치 경기 상대 팀 TBL : round, teamTID
public class MyClubPlacementMatchTeamTBL : Singleton<MyClubPlacementMatchTeamTBL>, ITable
{
    private GroupList<MyClubPlacementMatchTeamData> lstData = new GroupList<MyClubPlacementMatchTeamData>("MyClubPlacementMatchTeamTBL", ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "MyClubPlacementMatchTeam");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    /// <summary>
    /// Reads two integer columns per row. The out round is the key that GetList is later called
    /// with.
    /// </summary>
    private static MyClubPlacementMatchTeamData ParseRow(string[] buffer, out int round)
    {
        MyClubPlacementMatchTeamData data = new MyClubPlacementMatchTeamData();

        int index = 0;
        data.round = int.Parse(buffer[index++]);
        data.teamTID = int.Parse(buffer[index++]);

        round = data.round;
        return data;
    }

    public static List<MyClubPlacementMatchTeamData> GetList(int round)
    {
        return Inst.lstData.GetList(round, "round");
    }
}
