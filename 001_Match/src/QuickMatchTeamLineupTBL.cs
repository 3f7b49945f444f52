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
    private Dictionary<int, List<QuickMatchTeamLineupData>> dicData;
    private int rowCount;

    public QuickMatchTeamLineupTBL()
    {
        dicData = new Dictionary<int, List<QuickMatchTeamLineupData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("QuickMatchTeamLineupTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchTeamLineup"));
    }

    public void Destroy()
    {
        dicData.Clear();
        rowCount = 0;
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
            QuickMatchTeamLineupData data = new QuickMatchTeamLineupData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.cardTID = int.Parse(buffer[index++]);
            data.lineupIndex = int.Parse(buffer[index++]);
            data.position = int.Parse(buffer[index++]);

            List<QuickMatchTeamLineupData> lst = null;
            if (dicData.TryGetValue(data.teamTID, out lst) == false)
            {
                lst = new List<QuickMatchTeamLineupData>();
                dicData.Add(data.teamTID, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    // 없으면 null (RosterFactory 는 이벤트 팀 라인업으로 다시 찾는다)
    public static List<QuickMatchTeamLineupData> GetData(int teamTID)
    {
        List<QuickMatchTeamLineupData> lst = null;
        if (Inst.dicData.TryGetValue(teamTID, out lst) == false)
        {
            Debug.LogWarningFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
