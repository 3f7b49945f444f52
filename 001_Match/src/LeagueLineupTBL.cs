/*
 * Loads the league teams' lineup table, one row per player card with its lineup index and
 * position, grouped by team for GetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueLineupData
{
    public int teamTID;
    public int cardTID;
    public int lineupIndex;
    public int position;        // PlayerPosition
}

// 리그 팀 라인업 TBL : teamTID, cardTID, lineupIndex, position
public class LeagueLineupTBL : Singleton<LeagueLineupTBL>, ITable
{
    private GroupList<LeagueLineupData> lstData = new GroupList<LeagueLineupData>("LeagueLineupTBL", ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "LeagueLineup");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    private static LeagueLineupData ParseRow(string[] buffer, out int teamTID)
    {
        LeagueLineupData data = new LeagueLineupData();

        int index = 0;
        // Columns are read in a fixed order: team, card, lineup index, position; a row with fewer
        // cells or a non-integer cell throws.
        data.teamTID = int.Parse(buffer[index++]);
        data.cardTID = int.Parse(buffer[index++]);
        data.lineupIndex = int.Parse(buffer[index++]);
        data.position = int.Parse(buffer[index++]);

        teamTID = data.teamTID;
        return data;
    }

    /// <summary>
    /// League.Utility skips building an AI team whose TID gets null here.
    /// </summary>
    public static List<LeagueLineupData> GetData(int teamTID)
    {
        return Inst.lstData.GetList(teamTID, "team");
    }
}
