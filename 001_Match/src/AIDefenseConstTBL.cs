/*
 * Holds up to 128 float constants taken from the first line of "AIDefenseConst", one per column,
 * and looks them up by AIDefenseConstantsType cast to an array index. LoadData hands each column
 * to AddData, which rejects any index outside the array.
 */
using UnityEngine;

public class AIDefenseConstTBL : Singleton<AIDefenseConstTBL>, ITable
{
    float[] data = null;

    public AIDefenseConstTBL()
    {
        // A new float array is zero-filled, so any constant that the line does not supply reads as
        // 0.
        data = new float[128];
    }
    public override string ToString()
    {
        return string.Format("AIDefenseConstTBL({0})", data.Length);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "AIDefenseConst");
    }

    public void Destroy()
    {
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (!reader.Open(path, file, false))
            return false;

        string[] words;
        // Only one line is read. Column 0 fills slot 0, column 1 fills slot 1, and so on.
        if (reader.ReadLine(out words))
        {
            for (int i = 0; i < words.Length; ++i)
            {
                if (!AddData(i, float.Parse(words[i], System.Globalization.CultureInfo.InvariantCulture)))
                {
                    // A rejected column is logged with its index shown as the enum and then
                    // skipped. Loading still returns true.
                    Debug.LogErrorFormat("[TBL] {0} : data({1}) add failed!", ToString(), (AIDefenseConstantsType)i);
                    continue;
                }
            }
        }
        reader.Close();

        return true;
    }

    bool AddData(int index, float value)
    {
        if (0 <= index && index < data.Length)
        {
            data[index] = value;
            return true;
        }
        return false;
    }

    public static float GetData(AIDefenseConstantsType type)
    {
        // Only the upper bound is checked. A type value of 128 or more logs an error and returns 0
        // instead of throwing.
        if (Singleton<AIDefenseConstTBL>.Inst.data.Length <= (int)type)
        {
            Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", Singleton<AIDefenseConstTBL>.Inst.ToString(), type);
            return 0;
        }
        return Singleton<AIDefenseConstTBL>.Inst.data[(int)type];
    }
}
