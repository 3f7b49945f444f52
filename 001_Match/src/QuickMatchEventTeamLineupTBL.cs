using UnityEngine;
using System.Collections.Generic;

// 퀵매치 이벤트 팀 라인업 (행은 QuickMatchTeamLineupData) TBL : teamTID, cardTID, lineupIndex, position
public class QuickMatchEventTeamLineupTBL : Singleton<QuickMatchEventTeamLineupTBL>, ITable
{
    private Dictionary<int, List<QuickMatchTeamLineupData>> dicData;
    private int rowCount;

    public QuickMatchEventTeamLineupTBL()
    {
        dicData = new Dictionary<int, List<QuickMatchTeamLineupData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("QuickMatchEventTeamLineupTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchEventTeamLineup"));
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

    public static List<QuickMatchTeamLineupData> GetData(int teamTID)
    {
        List<QuickMatchTeamLineupData> lst = null;
        if (Inst.dicData.TryGetValue(teamTID, out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
