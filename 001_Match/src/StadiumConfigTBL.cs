/*
 * Loads a list of floats, one per line taken from the first column, and reads them back by
 * StadiumConfigType position.
 */
using UnityEngine;
using System.Collections.Generic;

public class StadiumConfigTBL : Singleton<StadiumConfigTBL>, ITable
{
    private List<float> listConfig;

    public StadiumConfigTBL()
    {
        listConfig = new List<float>();
    }

    public override string ToString() { return string.Format("StadiumConfigTBL({0})", listConfig.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "StadiumConfig"));
    }

    public void Destroy()
    {
        listConfig.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            listConfig.Add(float.Parse(buffer[0], System.Globalization.CultureInfo.InvariantCulture));
        }

        tr.Close();

        return true;
    }

    public static List<float> GetData()
    {
        return Inst.listConfig;
    }

    public static float GetData(StadiumConfigType type)
    {
        // The enum value serves as the line index, so lines must follow the enum order. An index
        // past the end of the list throws.
        return Inst.listConfig[(int)type];
    }

    /// <summary>
    /// An instance method, unlike the static getters, so callers reach it through Inst.
    /// </summary>
    public float GetBlendingInningData(int inning, Match.InningType type)
    {
        StadiumConfigType blendingType = type == Match.InningType.Top ? StadiumConfigType.Blend_Top_1 : StadiumConfigType.Blend_Bottom_1;

        // Each inning moves two entries along. Example: inning 3 Top reads Blend_Top_1 + 4, and
        // inning 1 reads Blend_Top_1 itself.
        blendingType = blendingType + ((inning - 1) * 2);
        return listConfig[(int)blendingType];
    }
}
