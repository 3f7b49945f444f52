using System;
using System.Collections.Generic;
using UnityEngine;

// 전역 상수 TBL (key : GlobalConstType)
// Row: id(GlobalConstType),value[,value per Match.GameLevel VeryEasy,Easy,Normal,Hard,VeryHard]
// A row with one value uses it at every level; otherwise the value of the level SetLevel chose.
//==================================================================================================
public class GlobalConstTBL : Singleton<GlobalConstTBL>, ITable
{
    private const int levelCount = 5;               // Match.GameLevel.Max
    private const int defaultLevel = 2;             // Match.GameLevel.Normal

    private Dictionary<int, float[]> dicData;
    private int level;

    public GlobalConstTBL()
    {
        dicData = new Dictionary<int, float[]>();
        level = defaultLevel;
    }

    override public string ToString()
    {
        return string.Format("GlobalConstTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "GlobalConst");
    }

    public void Destroy()
    {
        dicData.Clear();
        level = defaultLevel;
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

            float[] values = new float[levelCount];
            for (int lv = 0; lv < levelCount; lv++)
            {
                values[lv] = (i < buffer.Length) ? float.Parse(buffer[i++]) : values[lv - 1];
            }

            dicData.Add(id, values);
        }

        reader.Close();

        return true;
    }

    /// <summary> 난이도(Match.GameLevel) 설정 </summary>
    static public void SetLevel(Enum gameLevel)
    {
        int lv = Convert.ToInt32(gameLevel);
        Inst.level = (0 <= lv && lv < levelCount) ? lv : defaultLevel;
    }

    static public float GetValue(GlobalConstType type)
    {
        float[] values = null;

        if (false == Inst.dicData.TryGetValue((int)type, out values))
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) is not exists!", Inst.ToString(), type);
            return 0f;
        }

        return values[Inst.level];
    }
}
