using UnityEngine;
using System.Collections.Generic;

// 퀵매치 공통 정의 TBL : key(QuickMatchCommonDefineData), value
public class QuickMatchCommonDefineTBL : Singleton<QuickMatchCommonDefineTBL>, ITable
{
    private Dictionary<int, int> dicData;

    public QuickMatchCommonDefineTBL()
    {
        dicData = new Dictionary<int, int>();
    }

    public override string ToString() { return string.Format("QuickMatchCommonDefineTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchCommonDefine"));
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

    public static int GetData(QuickMatchCommonDefineData type)
    {
        int value = 0;
        if (Inst.dicData.TryGetValue((int)type, out value) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : define({1}) is not exists!", Inst.ToString(), type);
        }
        return value;
    }
}
