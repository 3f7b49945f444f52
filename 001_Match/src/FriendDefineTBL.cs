using System;
using System.Collections.Generic;
using UnityEngine;

// 친구 설정값 TBL (key : FriendDefineData)
// Row: id(FriendDefineData),value
//==================================================================================================
public class FriendDefineTBL : Singleton<FriendDefineTBL>, ITable
{
    private Dictionary<int, int> dicData;

    public FriendDefineTBL()
    {
        dicData = new Dictionary<int, int>();
    }

    override public string ToString()
    {
        return string.Format("FriendDefineTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "FriendDefine");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            int i = 0;
            int id = int.Parse(buffer[i++]);
            int value = int.Parse(buffer[i++]);

            dicData.Add(id, value);
        }

        reader.Close();

        return true;
    }

    static public int GetData(FriendDefineData type)
    {
        int value = 0;

        if (false == Inst.dicData.TryGetValue((int)type, out value))
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Inst.ToString(), type);
        }

        return value;
    }
}
