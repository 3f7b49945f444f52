/*
 * Text-outline table: KeyedList reads TBL/ContentsOutLine and turns each row into data through
 * ParseRow. GetData returns null for a non-positive TID without asking the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ContentsOutLineData
{
    public int TID;
    public int colorTID;            // 색 (ColorRegister)
    public Vector2Int distance;     // 거리 (x, y)
}

// 글자 아웃라인 TBL
// Row: TID,colorTID,distanceX,distanceY
//==================================================================================================
public class ContentsOutLineTBL : Singleton<ContentsOutLineTBL>, ITable
{
    private KeyedList<ContentsOutLineData> effects = new KeyedList<ContentsOutLineData>("ContentsOutLineTBL", ParseRow, true);

    override public string ToString()
    {
        return effects.ToString();
    }

    public bool Initialize() // database preprocess
    {
        return effects.Load("TBL", "ContentsOutLine");
    }

    public void Destroy()
    {
        effects.Clear();
    }

    private static ContentsOutLineData ParseRow(string[] buffer, out int TID)
    {
        ContentsOutLineData data = new ContentsOutLineData();

        int i = 0;

        data.TID = int.Parse(buffer[i++]);
        data.colorTID = int.Parse(buffer[i++]);
        // C# evaluates arguments from left to right, so the third column becomes x and the fourth
        // becomes y.
        data.distance = new Vector2Int(int.Parse(buffer[i++]), int.Parse(buffer[i++]));

        // The out TID is the key that KeyedList stores the row under.
        TID = data.TID;
        return data;
    }

    static public ContentsOutLineData GetData(int TID)
    {
        // A TID of 0 or below means no outline, so the list is never searched.
        if (TID <= 0)
        {
            return null;   // 0 : 효과 없음
        }

        return Inst.effects.Get(TID, "TID");
    }
}
