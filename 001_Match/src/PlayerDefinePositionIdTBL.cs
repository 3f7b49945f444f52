/*
 * Loads the PlayerDefinePositionId table into a dictionary keyed by PlayerPosition and answers
 * lookups through the shared Inst instance, so Initialize must succeed before GetData is called.
 * Each row is read as a position code followed by two numeric string IDs. IsBatter and the int
 * overload of ParsePosition work on raw position numbers and need no loaded data.
 */
using DATA;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDefinePositionIdTBL : Singleton<PlayerDefinePositionIdTBL>, ITable
{

    private Dictionary<PlayerPosition, PlayerDefinePositionIdData> dicData;

    public PlayerDefinePositionIdTBL()
    {
        dicData = new Dictionary<PlayerPosition, PlayerDefinePositionIdData>();
    }

    override public string ToString()
    {
        return string.Format("PlayerDefinePositionIdTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "PlayerDefinePositionId");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Returns false only if the file cannot be opened. A bad number makes int.Parse throw, and a
    /// repeated position makes Dictionary.Add throw, leaving the table partly filled.
    /// </summary>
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
            PlayerDefinePositionIdData data = new PlayerDefinePositionIdData();

            int i = 0;

            // Every code the string parser does not know becomes PlayerPosition.Max, so a second
            // unknown code in the file would collide on Add.
            data.position = ParsePosition(buffer[i++]);
            data.stringTID = int.Parse(buffer[i++]);
            data.commonStrTID = int.Parse(buffer[i++]);

            dicData.Add(data.position, data);
        }

        reader.Close();

        return true;
    }

    static public PlayerDefinePositionIdData GetData(PlayerPosition pos)
    {
        PlayerDefinePositionIdData data = null;

        // A missing position is logged as an error and null is returned, so callers must check for
        // null.
        if (false == Inst.dicData.TryGetValue(pos, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : pos({1}) is not exists!", Inst.ToString(), pos.ToString());
        }

        return data;
    }

    /// <summary>
    /// Only the four pitcher roles P, SP, RP and CP give false. Every other number counts as a
    /// batter, including one outside the enum's named values.
    /// </summary>
    static public bool IsBatter(int position)
    {
        if (ParsePosition(position) == PlayerPosition.P ||
            ParsePosition(position) == PlayerPosition.SP ||
            ParsePosition(position) == PlayerPosition.RP ||
            ParsePosition(position) == PlayerPosition.CP)
        {
            return false;
        }

        return true;
    }

    static public PlayerPosition ParsePosition(int position)
    {
        // Plain cast with no range check, so 99 becomes (PlayerPosition)99, not Max.
        return (PlayerPosition)position;
    }

    private PlayerPosition ParsePosition(string position)
    {
        // Matching is exact and case-sensitive, so "1b" or " 1B" falls through to Max. The three
        // bases map to FB, SB and TB.
        if (position.Equals("P"))
        {
            return PlayerPosition.P;
        }
        else if (position.Equals("C"))
        {
            return PlayerPosition.C;
        }
        else if (position.Equals("1B"))
        {
            return PlayerPosition.FB;
        }
        else if (position.Equals("2B"))
        {
            return PlayerPosition.SB;
        }
        else if (position.Equals("3B"))
        {
            return PlayerPosition.TB;
        }
        else if (position.Equals("SS"))
        {
            return PlayerPosition.SS;
        }
        else if (position.Equals("LF"))
        {
            return PlayerPosition.LF;
        }
        else if (position.Equals("CF"))
        {
            return PlayerPosition.CF;
        }
        else if (position.Equals("RF"))
        {
            return PlayerPosition.RF;
        }
        else if (position.Equals("DH"))
        {
            return PlayerPosition.DH;
        }
        else if (position.Equals("SP"))
        {
            return PlayerPosition.SP;
        }
        else if (position.Equals("RP"))
        {
            return PlayerPosition.RP;
        }
        else if (position.Equals("CP"))
        {
            return PlayerPosition.CP;
        }
        else
        {
            return PlayerPosition.Max;
        }
    }
}
