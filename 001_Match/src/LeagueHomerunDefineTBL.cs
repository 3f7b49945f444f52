using UnityEngine;
using System.Collections.Generic;

// 리그 홈런더비 정의 TBL : key(LeagueHomerunDefine), value
public class LeagueHomerunDefineTBL : Singleton<LeagueHomerunDefineTBL>, ITable
{
    private Dictionary<int, int> dicData;

    public LeagueHomerunDefineTBL()
    {
        dicData = new Dictionary<int, int>();
    }

    public override string ToString() { return string.Format("LeagueHomerunDefineTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "LeagueHomerunDefine"));
    }

    public void Destroy()
    {
        dicData.Clear();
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
            int index = 0;
            int key = int.Parse(buffer[index++]);
            int value = int.Parse(buffer[index++]);

            dicData.Add(key, value);
        }

        tr.Close();

        return true;
    }

    public static int GetData(LeagueHomerunDefine type)
    {
        int value = 0;
        if (Inst.dicData.TryGetValue((int)type, out value) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : define({1}) is not exists!", Inst.ToString(), type);
        }
        return value;
    }
}
