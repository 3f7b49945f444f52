/*
 * Reads TBL/ContentsShadow-style step rows from TBL/CorrectionStatVS into a step-to-percent
 * dictionary after skipping the version line. GetData returns the percent for a step.
 */
using System.Collections.Generic;
using UnityEngine;

//-- Desc : the pitcher-versus-batter stat correction in percent (85 ~ 115), by step of the stat gap. MatchUtility.CorrectionStatVS
//          clamps the gap to CorrectionStatValueTBL Stat_Variation_Max .. Stat_Variation_Min and reads step = gap - Stat_Variation_Max.
//          Row: step,percent
public class CorrectionStatVSTBL : Singleton<CorrectionStatVSTBL>, ITable
{
    Dictionary<int, float> dicData = null;

    public CorrectionStatVSTBL()
    {
        dicData = new Dictionary<int, float>();
    }

    public override string ToString()
    {
        return string.Format("CorrectionStatVSTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "CorrectionStatVS");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    bool LoadData(string path, string file)
    {
        // Clearing first lets Initialize reload without the Add calls hitting duplicate keys.
        dicData.Clear();

        TableReader reader = new TableReader();
        if (!reader.Open(path, file, false))
            return false;

        int version;
        // The version value is read only to move past that line.
        reader.ReadVersion(out version);

        string[] words;
        while (reader.ReadLine(out words))
            dicData.Add(int.Parse(words[0]), float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));

        reader.Close();
        return true;
    }

    public static float GetData(int step)
    {
        float value;
        if (!Singleton<CorrectionStatVSTBL>.Inst.dicData.TryGetValue(step, out value))
        {
            Debug.LogErrorFormat("[TBL] {0} : step({1}) find failed!", Singleton<CorrectionStatVSTBL>.Inst.ToString(), step);
            // 100 percent leaves the stat unchanged, so a missing step still yields a neutral
            // result after the error is logged.
            return 100f;
        }
        return value;
    }
}
