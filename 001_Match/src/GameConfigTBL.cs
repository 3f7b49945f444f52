using System;
using System.Collections.Generic;
using UnityEngine;

// 게임 설정 TBL (key : GameConfigType)
// Row: id(GameConfigType),value[,value per Match.GameLevel VeryEasy,Easy,Normal,Hard,VeryHard]
// A row with one value uses it at every level; otherwise the value of the level SetLevel chose.
//==================================================================================================
public class GameConfigTBL : Singleton<GameConfigTBL>, ITable
{
    private LevelValueList values = new LevelValueList("GameConfigTBL");

    override public string ToString()
    {
        return values.ToString();
    }

    public bool Initialize() // database preprocess
    {
        return values.Load("TBL", "GameConfig");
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

    static public float GetData(GameConfigType type)
    {
        return Inst.values.GetValue((int)type, type);
    }
}
