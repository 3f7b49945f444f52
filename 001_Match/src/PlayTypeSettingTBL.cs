/*
 * Loads the PlayTypeSetting table into memory and serves its rows either by TID or by play rule.
 * LoadData parses one row per line in a fixed column order: the TID, then a numeric rule code that
 * ConvertPlayType turns into a PlayRuleType, then the start and end inning, then the minimum and
 * maximum pitch counts. Each row is stored twice: in a dictionary keyed by TID and in a list that
 * keeps file order. Destroy empties both. The static getters read through the singleton instance,
 * so Initialize must have run before they are called.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayTypeSettingData
{
    public int TID; 

    public PlayRuleType playRuleType;

    public int startInning;
    public int endInning;

    public int minPitchCount;
    public int maxPitchCount;

}

public class PlayTypeSettingTBL : Singleton<PlayTypeSettingTBL>, ITable
{
    /// <summary>
    /// Keyed by TID. Dictionary.Add throws on a repeated TID, so TIDs in the file must be unique.
    /// </summary>
    private Dictionary<int, PlayTypeSettingData> dicData;
    /// <summary>
    /// Holds the same rows in file order. GetData(PlayRuleType) scans this list, so when two rows
    /// share a rule the earlier row is returned.
    /// </summary>
    private List<PlayTypeSettingData> listData;

    public PlayTypeSettingTBL()
    {
        dicData = new Dictionary<int, PlayTypeSettingData>();
        listData = new List<PlayTypeSettingData>();

    }

    public override string ToString() { return string.Format("PlayTypeSettingTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "PlayTypeSetting"));
    }

    public void Destroy()
    {
        dicData.Clear();
        listData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        // If the file does not open, both collections stay empty and false goes back to the caller
        // of Initialize.
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            PlayTypeSettingData data = new PlayTypeSettingData();

            int index = 0;
            data.TID = int.Parse(buffer[index++]);
            data.playRuleType = ConvertPlayType(int.Parse(buffer[index++]));

            data.startInning = int.Parse(buffer[index++]);

            data.endInning = int.Parse(buffer[index++]);

            data.minPitchCount = int.Parse(buffer[index++]);

            data.maxPitchCount = int.Parse(buffer[index++]);

            dicData.Add(data.TID, data);
            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    public static PlayRuleType ConvertPlayType(int type)
    {
        // Any code other than 1, 4, 9 or 0 falls through to Max; for example, a code of 2 yields
        // PlayRuleType.Max.
        PlayRuleType playRuleType = PlayRuleType.Max;
        switch (type)
        {
            case 1: // 1회전
                {
                    playRuleType = PlayRuleType.Inning1;
                }
                break;
            case 4: // 4회전
                {
                    playRuleType = PlayRuleType.Inning4;
                }
                break;
            case 9: // 9회전
                {
                    playRuleType = PlayRuleType.Inning9;
                }
                break;
            case 0: // 연장
                {
                    playRuleType = PlayRuleType.TieBreaking;
                }
                break;
            default:
                break;
        }
        return playRuleType;
    }

    public static PlayTypeSettingData GetData(int TID)
    {
        // For an unknown TID the error is logged and null is returned, so callers must check for
        // null.
        PlayTypeSettingData data = null;
        if (Inst.dicData.TryGetValue(TID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : PlayTypeSetting({1}) is not exists!", Inst.ToString(), TID);
        }
        return data;
    }


    public static PlayTypeSettingData GetData(PlayRuleType type)
    {
        for (int i = 0; i < Inst.listData.Count; i++)
        {
            if (Inst.listData[i].playRuleType == type)
                return Inst.listData[i];
        }

        Debug.LogErrorFormat("[TBL] {0} : PlayTypeSetting({1}) is not exists!", Inst.ToString(), type);
        return null;
    }


    /// <summary>
    /// Returns the stored dictionary itself rather than a copy, so changes made by a caller alter
    /// the table.
    /// </summary>
    public static Dictionary<int, PlayTypeSettingData> GetDicData()
    {
        return Inst.dicData;
    }

    public static List<PlayTypeSettingData> GetListData()
    {
        return Inst.listData;
    }


}
