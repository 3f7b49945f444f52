using UnityEngine;
using System.Collections.Generic;

// 마이클럽 공통 정의 TBL : key(MyClubCommonDefineData), value
public class MyClubCommonDefineTBL : Singleton<MyClubCommonDefineTBL>, ITable
{
    private Dictionary<int, int> dicData;

    public MyClubCommonDefineTBL()
    {
        dicData = new Dictionary<int, int>();
    }

    public override string ToString() { return string.Format("MyClubCommonDefineTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubCommonDefine"));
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

    public static int GetData(MyClubCommonDefineData type)
    {
        int value = 0;
        if (Inst.dicData.TryGetValue((int)type, out value) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : define({1}) is not exists!", Inst.ToString(), type);
        }
        return value;
    }
}
