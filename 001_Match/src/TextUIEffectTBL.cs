/*
 * Loads the text UI effect table into a dictionary keyed by TID, where each row names a default
 * color and optional gradient, outline and shadow entries. GetData treats a nonpositive TID as no
 * effect and returns null without logging. An unknown positive TID logs an error and also returns
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TextUIEffectData
{
    public int TID;                 // 등록 ID (TextSetUnit.registID)
    public int defaultColorTID;     // 기본 글자색 (ColorRegister)
    public int gradientTID;         // ContentsGradientTBL (0 : 없음)
    public int outlineTID;          // ContentsOutLineTBL (0 : 없음)
    public int shadowTID;           // ContentsShadowTBL (0 : 없음)
}

// 텍스트 UI 효과 TBL (UILabel 등록 ID 별 기본 색과 그라데이션/아웃라인/그림자)
// Row: TID,defaultColorTID,gradientTID,outlineTID,shadowTID
//==================================================================================================
public class TextUIEffectTBL : Singleton<TextUIEffectTBL>, ITable
{
    private Dictionary<int, TextUIEffectData> dicData;

    public TextUIEffectTBL()
    {
        dicData = new Dictionary<int, TextUIEffectData>();
    }

    override public string ToString()
    {
        return string.Format("TextUIEffectTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "TextUIEffect");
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
            TextUIEffectData data = new TextUIEffectData();

            int i = 0;

            // The five columns are all integers read in fixed order. A non-numeric value throws
            // and stops the load.
            data.TID = int.Parse(buffer[i++]);
            data.defaultColorTID = int.Parse(buffer[i++]);
            data.gradientTID = int.Parse(buffer[i++]);
            data.outlineTID = int.Parse(buffer[i++]);
            data.shadowTID = int.Parse(buffer[i++]);

            // A repeated TID throws here, so earlier rows stay and later rows are lost.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public TextUIEffectData GetData(int TID)
    {
        // TID 0 or -1 gives null with no log, while a positive TID missing from the table reaches
        // the error log below.
        if (TID <= 0)
        {
            return null;   // 0 : 효과 없음
        }

        TextUIEffectData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
