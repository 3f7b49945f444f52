/*
 * Loads the text-gradient rows from TBL/ContentsGradient, keyed by TID. Each row gives a top and a
 * bottom color id that are resolved through ColorRegister. GetData treats a non-positive TID as no
 * gradient.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ContentsGradientData
{
    public int TID;
    public int colorTID_Top;        // 위 색 (ColorRegister)
    public int colorTID_Bottom;     // 아래 색 (ColorRegister)
}

// 글자 그라데이션 TBL
// Row: TID,colorTID_Top,colorTID_Bottom
//==================================================================================================
public class ContentsGradientTBL : Singleton<ContentsGradientTBL>, ITable
{
    private Dictionary<int, ContentsGradientData> dicData;

    public ContentsGradientTBL()
    {
        dicData = new Dictionary<int, ContentsGradientData>();
    }

    override public string ToString()
    {
        return string.Format("ContentsGradientTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "ContentsGradient");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// The dictionary is not cleared here, so Destroy must come before a reload; a TID already
    /// present makes Add throw.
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
            ContentsGradientData data = new ContentsGradientData();

            int i = 0;

            // Each row needs three integer columns.
            data.TID = int.Parse(buffer[i++]);
            data.colorTID_Top = int.Parse(buffer[i++]);
            data.colorTID_Bottom = int.Parse(buffer[i++]);

            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public ContentsGradientData GetData(int TID)
    {
        // For example, TID 0 returns null silently, while a positive TID that is missing from the
        // table, such as 7, logs an error and then also returns null.
        if (TID <= 0)
        {
            return null;   // 0 : 효과 없음
        }

        ContentsGradientData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
