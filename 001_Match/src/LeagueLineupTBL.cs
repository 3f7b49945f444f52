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
    private Dictionary<int, List<LeagueLineupData>> dicData;
    private int rowCount;

    public LeagueLineupTBL()
    {
        dicData = new Dictionary<int, List<LeagueLineupData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("LeagueLineupTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "LeagueLineup"));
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
            LeagueLineupData data = new LeagueLineupData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.cardTID = int.Parse(buffer[index++]);
            data.lineupIndex = int.Parse(buffer[index++]);
            data.position = int.Parse(buffer[index++]);

            List<LeagueLineupData> lst = null;
            if (dicData.TryGetValue(data.teamTID, out lst) == false)
            {
                lst = new List<LeagueLineupData>();
                dicData.Add(data.teamTID, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    public static List<LeagueLineupData> GetData(int teamTID)
    {
        List<LeagueLineupData> lst = null;
        if (Inst.dicData.TryGetValue(teamTID, out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
