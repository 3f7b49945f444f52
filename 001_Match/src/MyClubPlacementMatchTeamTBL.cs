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
    private Dictionary<int, List<MyClubPlacementMatchTeamData>> dicData;
    private int rowCount;

    public MyClubPlacementMatchTeamTBL()
    {
        dicData = new Dictionary<int, List<MyClubPlacementMatchTeamData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("MyClubPlacementMatchTeamTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubPlacementMatchTeam"));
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
            MyClubPlacementMatchTeamData data = new MyClubPlacementMatchTeamData();

            int index = 0;
            data.round = int.Parse(buffer[index++]);
            data.teamTID = int.Parse(buffer[index++]);

            List<MyClubPlacementMatchTeamData> lst = null;
            if (dicData.TryGetValue(data.round, out lst) == false)
            {
                lst = new List<MyClubPlacementMatchTeamData>();
                dicData.Add(data.round, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    public static List<MyClubPlacementMatchTeamData> GetList(int round)
    {
        List<MyClubPlacementMatchTeamData> lst = null;
        if (Inst.dicData.TryGetValue(round, out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : round({1}) is not exists!", Inst.ToString(), round);
        }
        return lst;
    }
}
