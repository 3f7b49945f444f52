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
    private Dictionary<int, List<LeagueFarmPlayerData>> dicData;
    private int rowCount;

    public LeagueFarmPlayerTBL()
    {
        dicData = new Dictionary<int, List<LeagueFarmPlayerData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("LeagueFarmPlayerTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "LeagueFarmPlayer"));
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
            LeagueFarmPlayerData data = new LeagueFarmPlayerData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            data.cardTID = int.Parse(buffer[index++]);

            List<LeagueFarmPlayerData> lst = null;
            if (dicData.TryGetValue(data.teamTID, out lst) == false)
            {
                lst = new List<LeagueFarmPlayerData>();
                dicData.Add(data.teamTID, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    public static List<LeagueFarmPlayerData> GetData(int teamTID)
    {
        List<LeagueFarmPlayerData> lst = null;
        if (Inst.dicData.TryGetValue(teamTID, out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return lst;
    }
}
