/*
 * Loads the PlayerScale table, where each TID names a body type and a variable-length list of bone
 * entries, each with a name and position, rotation and scale vectors. Entries live in a dictionary
 * behind Inst, filled by Initialize. GetData follows the TryGetValue pattern, and GetDicData
 * exposes the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PlayerScaleDataItem
{
    public string name;                 // Name

    public Vector3 position;            // 좌표
    public Vector3 rotation;            // 각도
    public Vector3 scale;               // 크기
}

public class PlayerScaleData
{
    public int TID;                     // 스케일 TID
    public bodyType type;               // 체형
    public string desc;                 // 체형설명
    /// <summary>
    /// Number of boneData entries; the loader sizes the array from it, so the two match for every
    /// loaded row.
    /// </summary>
    public int dataCount;               // 데이터 갯수
    public PlayerScaleDataItem[] boneData;
}

public class PlayerScaleTBL : Singleton<PlayerScaleTBL>, ITable
{
    private Dictionary<int, PlayerScaleData> dicData;

    public PlayerScaleTBL()
    {
        dicData = new Dictionary<int, PlayerScaleData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerScaleTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerScale");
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
            int i = 0;
            PlayerScaleData data = new PlayerScaleData();

            data.TID = int.Parse(buffer[i++]);
            data.type = (bodyType)int.Parse(buffer[i++]);
            data.desc = buffer[i++];

            // Row width depends on this count: 4 leading columns plus 10 per bone, so a count of 3
            // needs 34 columns. A negative count makes the array allocation throw.
            data.dataCount = int.Parse(buffer[i++]);
            data.boneData = new PlayerScaleDataItem[data.dataCount];

            for (int j = 0; j < data.dataCount; j++)
            {
                data.boneData[j] = new PlayerScaleDataItem();

                data.boneData[j].name = buffer[i++];
                // Floats are parsed with the invariant culture, so a value such as 0.95 reads the
                // same on devices whose locale uses a decimal comma.
                data.boneData[j].position = new Vector3(float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture));
                data.boneData[j].rotation = new Vector3(float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture));
                data.boneData[j].scale = new Vector3(float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture), float.Parse(buffer[i++], CultureInfo.InvariantCulture));
            }

            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// This lookup logs nothing; for an unknown TID it returns false and sets data to null.
    /// </summary>
    static public bool GetData(int TID, out PlayerScaleData data)
    {
        return Inst.dicData.TryGetValue(TID, out data);
    }

    /// <summary>
    /// Returns the live dictionary, so changes made through it affect later GetData calls.
    /// </summary>
    static public Dictionary<int, PlayerScaleData> GetDicData()
    {
        return Inst.dicData;
    }

}
