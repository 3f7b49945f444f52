/*
 * Holds a player's card record and a small name handle. PlayerName turns its numeric ID into
 * display text through AppString and hashes on that text. PlayerData carries card, team and look
 * fields plus three tendency IDs, which Clone copies and IsHaveTendency checks.
 */
using System;
using UnityEngine;

public struct PlayerName
{
    public int stringTID;

    public PlayerName(int _stringID)
    {
        stringTID = _stringID;
    }

    /// <summary>
    /// Asks AppString for the text of stringTID. When that comes back null or empty, the ID itself
    /// is returned as text, so ID 1203 with no string yields "1203".
    /// </summary>
    public string GetString()
    {
        string tempStr = AppString.GetPlayerString(stringTID, 0);
        if (false == string.IsNullOrEmpty(tempStr))
            return tempStr;

        return stringTID.ToString();
    }

    /// <summary>
    /// Hashes the lower-cased display text rather than the ID, so names whose text differs only in
    /// letter case get the same hash. The text is looked up again on every call.
    /// </summary>
    public override int GetHashCode()
    {
        return GetString().ToLower().GetHashCode();
    }
}

public class PlayerData
{
    public int cardTID;
    public int cardGroupTID;
    public int cardClassTID;
    public int cardKindTID;
    public int playerTID;
    public int year;
    public int teamGroupTID;
    public int teamTID;
    public string name;
    public int backNO;
    public int mainposition;
    public int hithand;
    public int throwhand;
    public int race;
    public int skin;
    public int[] tendency;
    public string cheerSong;// 음악
    public string photo; // 이미지
    public string photoPath; // 이미지 경로
    public string emblem; // 이미지
    public int partsTID;
    public int conditionTID;

    public PlayerData()
    {
        tendency = new int[3];
    }

    public PlayerData Clone()
    {
        PlayerData data = new PlayerData();

        data.cardTID = this.cardTID;
        data.cardGroupTID = this.cardGroupTID;
        data.cardClassTID = this.cardClassTID;
        data.cardKindTID = this.cardKindTID;
        data.playerTID = this.playerTID;
        data.year = this.year;
        data.teamGroupTID = this.teamGroupTID;
        data.teamTID = this.teamTID;
        data.name = this.name;
        data.backNO = this.backNO;
        data.mainposition = this.mainposition;
        data.hithand = this.hithand;
        data.throwhand = this.throwhand;
        data.race = this.race;
        data.skin = this.skin;
        // The clone already has its own three-slot array from its constructor, and the values are
        // copied into it, so later edits to one instance's tendencies don't reach the other.
        for (int i = 0; i < 3; i++)
            data.tendency[i] = this.tendency[i];

        data.cheerSong = this.cheerSong;
        data.photo = this.photo;
        data.photoPath = this.photoPath;
        data.emblem = this.emblem;
        data.partsTID = this.partsTID;
        data.conditionTID = this.conditionTID;

        return data;
    }

    /// <summary>
    /// True at the first positive slot; zero and negative IDs count as empty, so {0, 0, 7} gives
    /// true and {0, 0, 0} gives false.
    /// </summary>
    public bool IsHaveTendency()
    {
        for (int i = 0; i < this.tendency.Length; i++)
        {
            if (0 < this.tendency[i])
                return true;
        }

        return false;
    }
}
