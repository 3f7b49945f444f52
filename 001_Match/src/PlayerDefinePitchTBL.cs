/*
 * Loads the pitch definition table into a dictionary keyed by pitchTID and serves lookups through
 * the singleton instance. Initialize must run before GetData, because the dictionary starts empty,
 * and Destroy empties it again. Each row is read by position: a TID, a turn byte, then five
 * section values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDefinePitch
{
    public int pitchTID;                            // 구종 TID (BallDataTBL)
    public byte pitchTurn;                          // 투구 방향 표시 회전 (0 : 없음, 1 : 좌, 2 : 우, 3 : 아래)
    /// <summary>
    /// LoadData reads exactly as many columns as this array's length, so changing the length
    /// changes the row width the file must have.
    /// </summary>
    public int[] pitchStatSection = new int[5];     // 구종 능력 평균 구간 (표시 단계의 상한, 0 : 끝)
}

// 구종 정의 TBL (key : pitchTID)
// Row: pitchTID,pitchTurn,pitchStatSection x 5
//==================================================================================================
public class PlayerDefinePitchTBL : Singleton<PlayerDefinePitchTBL>, ITable
{
    private Dictionary<int, PlayerDefinePitch> dicData;

    public PlayerDefinePitchTBL()
    {
        dicData = new Dictionary<int, PlayerDefinePitch>();
    }

    override public string ToString()
    {
        return string.Format("PlayerDefinePitchTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerDefinePitch");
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
            PlayerDefinePitch data = new PlayerDefinePitch();

            int i = 0;

            // int.Parse and byte.Parse throw on a non-numeric cell, and a row with too few cells
            // throws as well; either ends the load.
            data.pitchTID = int.Parse(buffer[i++]);
            data.pitchTurn = byte.Parse(buffer[i++]);
            for (int section = 0; section < data.pitchStatSection.Length; section++)
            {
                data.pitchStatSection[section] = int.Parse(buffer[i++]);
            }

            // Dictionary.Add throws on a duplicate pitchTID, so each TID must appear only once in
            // the file.
            dicData.Add(data.pitchTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerDefinePitch GetData(int pitchTID)
    {
        PlayerDefinePitch data = null;

        // An unknown TID logs an error and returns null, so callers must handle null.
        if (false == Inst.dicData.TryGetValue(pitchTID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : pitch({1}) is not exists!", Inst.ToString(), pitchTID);
        }

        return data;
    }
}
