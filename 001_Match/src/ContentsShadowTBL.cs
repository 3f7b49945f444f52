using System;
using System.Collections.Generic;
using UnityEngine;

public class ContentsShadowData
{
    public int TID;
    public int colorTID;            // 색 (ColorRegister)
    public Vector2Int distance;     // 거리 (x, y)
}

// 글자 그림자 TBL
// Row: TID,colorTID,distanceX,distanceY
//==================================================================================================
public class ContentsShadowTBL : Singleton<ContentsShadowTBL>, ITable
{
    private Dictionary<int, ContentsShadowData> dicData;

    public ContentsShadowTBL()
    {
        dicData = new Dictionary<int, ContentsShadowData>();
    }

    override public string ToString()
    {
        return string.Format("ContentsShadowTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "ContentsShadow");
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
            ContentsShadowData data = new ContentsShadowData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);
            data.colorTID = int.Parse(buffer[i++]);
            data.distance = new Vector2Int(int.Parse(buffer[i++]), int.Parse(buffer[i++]));

            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public ContentsShadowData GetData(int TID)
    {
        if (TID <= 0)
        {
            return null;   // 0 : 효과 없음
        }

        ContentsShadowData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
