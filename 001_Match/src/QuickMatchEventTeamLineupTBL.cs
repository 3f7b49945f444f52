/*
 * Holds event-team lineup rows in a GroupList that reuses the regular lineup table's row parser,
 * and returns the rows grouped under a team TID. Initialize must load the file before GetData can
 * find anything.
 */
using UnityEngine;
using System.Collections.Generic;

// 퀵매치 이벤트 팀 라인업 (행은 QuickMatchTeamLineupData) TBL : teamTID, cardTID, lineupIndex, position
public class QuickMatchEventTeamLineupTBL : Singleton<QuickMatchEventTeamLineupTBL>, ITable
{
    private GroupList<QuickMatchTeamLineupData> lstData = new GroupList<QuickMatchTeamLineupData>("QuickMatchEventTeamLineupTBL", QuickMatchTeamLineupTBL.ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "QuickMatchEventTeamLineup");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    public static List<QuickMatchTeamLineupData> GetData(int teamTID)
    {
        return Inst.lstData.GetList(teamTID, "team");
    }
}
