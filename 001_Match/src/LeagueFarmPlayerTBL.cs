/*
 * Loads the league teams' farm player table and groups its rows by team, so GetData returns the
 * farm card rows of one team.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueFarmPlayerData
{
    public int teamTID;
    public int cardTID;
}

// 리그 팀 2군 선수 TBL : teamTID, cardTID
public class LeagueFarmPlayerTBL : Singleton<LeagueFarmPlayerTBL>, ITable
{
    private GroupList<LeagueFarmPlayerData> lstData = new GroupList<LeagueFarmPlayerData>("LeagueFarmPlayerTBL", ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "LeagueFarmPlayer");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    private static LeagueFarmPlayerData ParseRow(string[] buffer, out int teamTID)
    {
        LeagueFarmPlayerData data = new LeagueFarmPlayerData();

        int index = 0;
        // Columns are read in a fixed order, team then card; int.Parse throws on a cell that is
        // not an integer.
        data.teamTID = int.Parse(buffer[index++]);
        data.cardTID = int.Parse(buffer[index++]);

        // This out key is what rows are grouped and later looked up by.
        teamTID = data.teamTID;
        return data;
    }

    public static List<LeagueFarmPlayerData> GetData(int teamTID)
    {
        return Inst.lstData.GetList(teamTID, "team");
    }
}
