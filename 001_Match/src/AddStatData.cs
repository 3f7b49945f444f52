/*
 * Holds one stat bonus, a stat type and an amount, that can be merged with another bonus of the
 * same type and then applied either to a 21-slot int array indexed by stat or to a StatUnit. Each
 * operation first checks isValid, and logs an error and returns false when the bonus or its target
 * cannot be used.
 */
using UnityEngine;

public class AddStatData
{
    public PlayerDetailStat statType;
    public int statValue;
    public AddStatData(PlayerDetailStat type, int value)
    {
        statType = type;
        statValue = value;
    }

    /// <summary>
    /// A bonus counts only when both the enum value and the amount are positive, so a type of 0 or
    /// an amount of 0 makes it invalid.
    /// </summary>
    public bool isValid { get { return (statType <= 0 || statValue <= 0 ? false : true); } }

    public bool Add(AddStatData addStat)
    {
        if (!isValid)
        {
            Debug.LogErrorFormat("[AddStat] {0}.{1} isn't valid", statType.ToString(), statValue);
            return false;
        }

        if (addStat == null)
        {
            Debug.LogError("[AddStat] Add is failed");
            return false;
        }

        // Merging only sums amounts of the same stat, e.g. +3 and +4 become +7; a different type
        // leaves this bonus unchanged.
        if (addStat.statType == statType)
        {
            statValue = statValue + addStat.statValue;
            return true;
        }

        Debug.LogErrorFormat("[AddStat] {0},{1} is error", statType.ToString(), statValue);
        return false;
    }

    public bool ApplyToPlayer(ref int[] addStat)
    {
        if (!isValid)
        {
            Debug.LogErrorFormat("[AddStat] {0}.{1} isn't valid", statType.ToString(), statValue);
            return false;
        }

        if (addStat == null || addStat.Length != 21)
        {
            Debug.LogError("[AddStat] apply is failed");
            return false;
        }
        
        // The enum value is used directly as the array index, so it must be below 21.
        addStat[(int)statType] = addStat[(int) statType] + statValue;
        
        return true;
    }

    public bool Apply(StatUnit stat)
    {
        if (!isValid)
        {
            Debug.LogErrorFormat("[AddStat] {0}.{1} isn't valid", statType.ToString(), statValue);
            return false;
        }
        
        if (stat == null)
        {
            Debug.LogError("[AddStat] apply is failed");
            return false;
        }
        
        stat.Add(statType,statValue);
        
        return true;
    }
    
    public string ToString()
    {
        // Invalid bonuses render as "-".
        return isValid ? string.Format("[{0}] +{1}",statType.ToString(), statValue) : "-";
    }
}
