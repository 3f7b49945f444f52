using System;
using System.Collections.Generic;
using UnityEngine;

// 공통 기본값 TBL (key : DefaultCommonData)
// Row: id(DefaultCommonData),value
//==================================================================================================
public class DefaultCommonTBL : Singleton<DefaultCommonTBL>, ITable
{
    private Dictionary<int, float> dicData;

    public DefaultCommonTBL()
    {
        dicData = new Dictionary<int, float>();
    }

    override public string ToString()
    {
        return string.Format("DefaultCommonTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "DefaultCommon");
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
            float value = float.Parse(buffer[i++]);

            dicData.Add(id, value);
        }

        reader.Close();

        return true;
    }

    static public float GetData(DefaultCommonData type)
    {
        float value = 0f;

        if (false == Inst.dicData.TryGetValue((int)type, out value))
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Inst.ToString(), type);
        }

        return value;
    }
}
