/*
 * Keeps per-pitch-type lists for one pitcher: one of hit rates and one of throw counts. Each list
 * holds at most one entry per PitchType, because the Add methods ignore repeats. Setters and
 * counters do nothing for a type that was never added. PlayerPitchUseRate seeds the count list
 * from the player's attributes; AddPitchCount then tallies throws, and GetPitchUseRate turns a
 * count into a percentage of all throws.
 */
using Match;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 変化球正解リストデータ
/// </summary>
public class PitchHitRateData
{
    public PitchType type;      // 変化球タイプ
    public float rate;          // 打率
}

/// <summary>
/// 変化球正解リスト
/// </summary>
public class PitchHitRate
{
    public List<PitchHitRateData> pitchData = new List<PitchHitRateData>();
    /// <summary>
    /// Registers the type with rate 0. A type already present keeps its current rate.
    /// </summary>
    public void AddPitchType(PitchType type)
    {
        foreach (var data in pitchData)
        {
            if (data.type == type)
            {
                return;
            }
        }

        PitchHitRateData addData = new PitchHitRateData();
        addData.rate = 0.0f;
        addData.type = type;
        pitchData.Add(addData);
    }

    public void SetHitRate(PitchType type, float rate)
    {
        foreach (var data in pitchData)
        {
            if (data.type == type)
            {
                data.rate = rate;
                return;
            }
        }
    }

    /// <summary>
    /// -1 marks a type that was never added, distinct from a stored rate of 0.
    /// </summary>
    public float GetPitchHitRate(PitchType type)
    {
        if (null != pitchData
            && 0 < pitchData.Count)
        {
            foreach (var data in pitchData)
            {
                if (data.type == type)
                {
                    return data.rate;
                }
            }
        }

        return -1.0f;
    }

}

/// <summary>
/// 変化球使用リストデータ
/// </summary>
public class PitchUseRateData
{
    public PitchType type;      // 変化球タイプ
    public int pitchTID;            // 変化球ID

    /// <summary>
    /// Throws counted for this type since it was added; starts at 0.
    /// </summary>
    public int count;
}

/// <summary>
/// 変化球使用リスト
/// </summary>
public class PitchUseRate
{
    public List<PitchUseRateData> pitchData = new List<PitchUseRateData>();

    /// <summary>
    /// A repeated type is ignored, and its new pitchTID is dropped with it.
    /// </summary>
    public void AddPitchType(PitchType type, int pitchTID)
    {
        foreach (var data in pitchData)
        {
            if (data.type == type)
            {
                return;
            }
        }

        PitchUseRateData addData = new PitchUseRateData();
        addData.pitchTID = pitchTID;
        addData.count = 0;
        addData.type = type;
        pitchData.Add(addData);
    }

    public void AddPitchCount(PitchType type)
    {
        foreach (var data in pitchData)
        {
            if (data.type == type)
            {
                data.count++;
                return;
            }
        }
    }

    /// <summary>
    /// Example: counts of 3 and 1 give 25 for the second type. A zero count returns 0 before the
    /// division, and since the total includes this count, a positive count means the total is
    /// positive too.
    /// </summary>
    public float GetPitchUseRate(PitchType type)
    {
        int allPitchCount = GetAllPitchCount();
        int pitchCount = GetPitchUseCount(type);

        if (pitchCount <= 0)
        {
            return 0.0f;
        }

        return ((float)pitchCount / (float)allPitchCount) * 100.0f;
    }

    public int GetAllPitchCount()
    {
        int val = 0;
        foreach (var data in pitchData)
        {
            val += data.count;
        }
        return val;
    }

    public int GetPitchUseCount(PitchType type)
    {
        foreach (var data in pitchData)
        {
            if (data.type == type)
            {
                return data.count;
            }
        }

        return 0;
    }
}

/// <summary>
/// プレイヤー変化球使用リスト
/// </summary>
public class PlayerPitchUseRate : PitchUseRate
{
    public PlayerPitchUseRate(Player player)
    {
        // Checks the first eight PitchType values and registers only those for which the player
        // has a pitch with a positive pitchTID.
        for (int i = 0; i < 8; ++i)
        {
            var pitchStat = player.playerAttribute.GetPitch((PitchType)i);
            if (null != pitchStat && 0 < pitchStat.pitchTID)
            {
                AddPitchType((PitchType)i, pitchStat.pitchTID);
            }
        }
    }
}
