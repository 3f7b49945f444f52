/*
 * Loads the per-card pitch table, in which each row is a card TID followed by eight pitch TIDs,
 * one for each PitchType slot from Pitch00 to Pitch07. LoadData builds one PlayerBallStatData per
 * row and stores it under cardTID. GetData is static and reads through the Inst singleton, so
 * Initialize must run first. A missing card is logged and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBallStatSlot
{
    public int pitchTID;            // 구종 TID (BallDataTBL, 0 : 없음)
}

public class PlayerBallStatData
{
    public int cardTID;
    public PlayerBallStatSlot[] ballStat;       // PitchType 순서 (8)
}

// 선수 구종 TBL (key : cardTID)
// Row: cardTID,pitchTID x 8 (PitchType Pitch00..Pitch07)
//==================================================================================================
public class PlayerBallStatTBL : Singleton<PlayerBallStatTBL>, ITable
{
    /// <summary>
    /// Must equal the number of PitchType slots. Columns past the ninth are ignored, and a row with
    /// fewer than nine columns makes buffer[i++] throw.
    /// </summary>
    private const int slotCount = 8;            // PitchType.Max

    private Dictionary<int, PlayerBallStatData> dicData;

    public PlayerBallStatTBL()
    {
        dicData = new Dictionary<int, PlayerBallStatData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerBallStatTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerBallStat");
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
            PlayerBallStatData data = new PlayerBallStatData();

            int i = 0;

            data.cardTID = int.Parse(buffer[i++]);
            data.ballStat = new PlayerBallStatSlot[slotCount];
            for (int slot = 0; slot < slotCount; slot++)
            {
                data.ballStat[slot] = new PlayerBallStatSlot();
                // A value of 0 here means the slot has no pitch.
                data.ballStat[slot].pitchTID = int.Parse(buffer[i++]);
            }

            // Dictionary.Add throws on a repeated cardTID, which stops the load at that row.
            dicData.Add(data.cardTID, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerBallStatData GetData(int cardTID)
    {
        PlayerBallStatData data = null;

        if (false == Inst.dicData.TryGetValue(cardTID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : player({1}) is not exists!", Inst.ToString(), cardTID);
        }

        // Returns null when the card is missing, so callers must check the result.
        return data;
    }
}
