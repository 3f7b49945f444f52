using System;
using System.Collections.Generic;
using UnityEngine;

// 전역 상수 TBL (key : GlobalConstType)
// Row: id(GlobalConstType),value[,value per Match.GameLevel VeryEasy,Easy,Normal,Hard,VeryHard]
// A row with one value uses it at every level; otherwise the value of the level SetLevel chose.
//==================================================================================================
public class GlobalConstTBL : Singleton<GlobalConstTBL>, ITable
{
    private LevelValueList values = new LevelValueList("GlobalConstTBL");

    override public string ToString()
    {
        return values.ToString();
    }

    public bool Initialize() // database preprocess
    {
        return values.Load("TBL", "GlobalConst");
    }

    public void Destroy()
    {
        values.Clear();
    }

    /// <summary> 난이도(Match.GameLevel) 설정 </summary>
    static public void SetLevel(Enum gameLevel)
    {
        Inst.values.SetLevel(gameLevel);
    }

    static public float GetValue(GlobalConstType type)
    {
        return Inst.values.GetValue((int)type, type);
    }
}
