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
    private Dictionary<int, List<MyClubCreateTeamLineupData>> dicData;
    private int rowCount;

    public MyClubCreateTeamLineupTBL()
    {
        dicData = new Dictionary<int, List<MyClubCreateTeamLineupData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("MyClubCreateTeamLineupTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubCreateTeamLineup"));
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
            MyClubCreateTeamLineupData data = new MyClubCreateTeamLineupData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.cardTID = int.Parse(buffer[index++]);
            data.lineupIndex = int.Parse(buffer[index++]);
            data.position = int.Parse(buffer[index++]);

            List<MyClubCreateTeamLineupData> lst = null;
            if (dicData.TryGetValue(data.teamTID, out lst) == false)
            {
                lst = new List<MyClubCreateTeamLineupData>();
                dicData.Add(data.teamTID, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    public static List<MyClubCreateTeamLineupData> GetData(int teamTID)
    {
        List<MyClubCreateTeamLineupData> lst = null;
        if (Inst.dicData.TryGetValue(teamTID, out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
