/*
 * Loads the broadcast message rows from TBL/CommonBroadCast into a dictionary keyed by
 * broadcastType. Each row holds the string TID for that type. GetData looks the type up on the
 * singleton instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonBroadCastData
{
    public int broadcastType;       // BroadCastManager.eBroadCaseType
    public int stringNo;            // 메시지 스트링 TID (GetStringFormat)
}

// 공통 방송(전광판) 메시지 TBL (key : broadcastType)
// Row: broadcastType,stringNo
//==================================================================================================
public class CommonBroadCastTBL : Singleton<CommonBroadCastTBL>, ITable
{
    private Dictionary<int, CommonBroadCastData> dicData;

    public CommonBroadCastTBL()
    {
        dicData = new Dictionary<int, CommonBroadCastData>();
    }

    override public string ToString()
    {
        return string.Format("CommonBroadCastTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "CommonBroadCast");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Rows are added without clearing first, so Destroy must run before any second Initialize;
    /// otherwise an existing key makes Dictionary.Add throw.
    /// </summary>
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
            CommonBroadCastData data = new CommonBroadCastData();

            int i = 0;

            // Each row needs two integer columns; a non-numeric cell makes int.Parse throw.
            data.broadcastType = int.Parse(buffer[i++]);
            data.stringNo = int.Parse(buffer[i++]);

            dicData.Add(data.broadcastType, data);
        }

        reader.Close();

        return true;
    }

    static public CommonBroadCastData GetData(int TID)
    {
        CommonBroadCastData data = null;

        // An unknown type logs an error and returns null, so callers must check for null.
        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
