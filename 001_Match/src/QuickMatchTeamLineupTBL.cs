/*
 * Loads the quick-match team lineup table and returns, for each team TID, the rows that give a
 * card its lineup order and position. Rows go into a GroupList, which groups them under the team
 * TID that ParseRow passes back through its out parameter.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchTeamLineupData
{
    public int teamTID;
    public int cardTID;
    public int lineupIndex;
    public int position;        // PlayerPosition
}

// 퀵매치 팀 라인업 TBL : teamTID, cardTID, lineupIndex, position
public class QuickMatchTeamLineupTBL : Singleton<QuickMatchTeamLineupTBL>, ITable
{
    private GroupList<QuickMatchTeamLineupData> lstData = new GroupList<QuickMatchTeamLineupData>("QuickMatchTeamLineupTBL", ParseRow);

    public override string ToString() { return lstData.ToString(); }

    public bool Initialize()
    {
        return lstData.Load("TBL", "QuickMatchTeamLineup");
    }

    public void Destroy()
    {
        lstData.Clear();
    }

    /// <summary>
    /// Reads four columns in a fixed order. A non-numeric cell makes int.Parse throw, and a row
    /// with fewer than four cells throws IndexOutOfRangeException.
    /// </summary>
    internal static QuickMatchTeamLineupData ParseRow(string[] buffer, out int teamTID)
    {
        QuickMatchTeamLineupData data = new QuickMatchTeamLineupData();

        int index = 0;
        data.teamTID = int.Parse(buffer[index++]);
        data.cardTID = int.Parse(buffer[index++]);
        data.lineupIndex = int.Parse(buffer[index++]);
        data.position = int.Parse(buffer[index++]);

        teamTID = data.teamTID;
        return data;
    }

    // 없으면 null (RosterFactory 는 이벤트 팀 라인업으로 다시 찾는다)
    public static List<QuickMatchTeamLineupData> GetData(int teamTID)
    {
        List<QuickMatchTeamLineupData> lst = null;
        // A team with no rows is reported as a warning rather than an error.
        if (Inst.lstData.TryGetList(teamTID, out lst) == false)
        {
            Debug.LogWarningFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
