/*
 * Loads the PlayerDefineTendency table into a dictionary keyed by tendency ID and reached through
 * Inst. It answers single lookups and says whether an ID array holds any known tendency.
 * Initialize must succeed before the static methods are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loader fills only the first seven fields; requisiteTID, statTID, actionTID and motionTID
/// keep their default 0 after loading.
/// </summary>
public class PlayerDefineTendencyData
{
    public int tendencyTID;         // 특성TID
    public string name;             // 내부이름
    public string iconName;         // icon이름
    public int descTID;             // 설명TID
    public int offDefType;          // 수비/공격
    public int situationType;       // 조건type
    public int situationValue;      // value
    public int requisiteTID;        // 발동조건TID
    public int statTID;             // stat TID
    public int actionTID;           // action TID
    public int motionTID;           // 모션TID
}

public class PlayerDefineTendencyTBL : Singleton<PlayerDefineTendencyTBL>, ITable
{
    private Dictionary<int, PlayerDefineTendencyData> dicData;

    public PlayerDefineTendencyTBL()
    {
        dicData = new Dictionary<int, PlayerDefineTendencyData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerDefineTendencyTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerDefineTendency");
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
            PlayerDefineTendencyData data = new PlayerDefineTendencyData();

            int i = 0;

            data.tendencyTID = int.Parse(buffer[i++]);
            data.name = buffer[i++];
            data.iconName = buffer[i++];
            data.descTID = int.Parse(buffer[i++]);
            data.offDefType = int.Parse(buffer[i++]);
            data.situationType = int.Parse(buffer[i++]);
            data.situationValue = int.Parse(buffer[i++]);

            // A repeated tendency ID makes Dictionary.Add throw and stops loading.
            dicData.Add(data.tendencyTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerDefineTendencyData GetData(int TID)
    {
        PlayerDefineTendencyData data = null;

        // ID 0 means no tendency and returns null without logging. Any other missing ID logs an
        // error before returning null.
        if (false == Inst.dicData.TryGetValue(TID, out data) && TID != 0)
        {
            Debug.LogErrorFormat("[TBL] {0} : Player tendency({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;     
    }

    static public bool IsTendency(int[] TID)
    {
        // True at the first positive ID that has a loaded row. {0, 5, 0} is true only if tendency
        // 5 was loaded, and an empty array gives false.
        for (int i = 0; i < TID.Length; i++)
        {
            if (0 < TID[i] && GetData(TID[i]) != null)
            {
                return true;
            }
        }
        return false;
    }
}
