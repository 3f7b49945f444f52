/*
 * Loads the Player table, one card per line, and indexes it two ways: by card TID for single
 * lookups, and by player TID to gather every card of the same player. LoadData reads a fixed
 * column order that includes one tendency column per PlayerTendency value before the media fields.
 * Each parsed card goes into dicData and, through AddUniqueList, onto the list for its player TID.
 * The static accessors read the singleton and return the stored collections directly, so
 * Initialize must have completed first. Destroy empties both lookups.
 */
using UnityEngine;
using System.Collections.Generic;

// 선수 TBL
//==================================================================================================
public class PlayerTBL : Singleton<PlayerTBL> , ITable
{
    //Player
    private Dictionary<int, PlayerData> dicData;
    /// <summary>
    /// Maps a player TID to all cards of that player, in file order. A list is created when its
    /// first card arrives, so no stored list is empty.
    /// </summary>
    private Dictionary<int, List<PlayerData>> dicUnique;

    //------------------------------------------------------------------------------------------
    //생성자, 소멸자
    public PlayerTBL()
    {
        dicData = new Dictionary<int, PlayerData>();
        dicUnique = new Dictionary<int, List<PlayerData>>();
    }
    
    //------------------------------------------------------------------------------------------
    //기능 함수
    //------------------------------------------------------------------------------------------
    public override string ToString() { return string.Format("PlayerTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return(LoadData("TBL", "Player"));
    }

    public void Destroy()
    {
        dicData.Clear();
        dicUnique.Clear();
    }

    //------------------------------------------------------------------------------------------
    //파일로 부터 데이터 읽기
    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            PlayerData data = new PlayerData();

            int index = 0;
            data.cardTID = int.Parse(buffer[index++]);
            data.cardGroupTID = int.Parse(buffer[index++]);
            data.cardClassTID = int.Parse(buffer[index++]);
            data.cardKindTID = int.Parse(buffer[index++]);
            data.playerTID = int.Parse(buffer[index++]);
            data.year = int.Parse(buffer[index++]);
            data.teamGroupTID = int.Parse(buffer[index++]);
            data.teamTID = int.Parse(buffer[index++]);

            data.name = buffer[index++];

            data.backNO = int.Parse(buffer[index++]);
            data.mainposition = int.Parse(buffer[index++]);

            data.hithand = int.Parse(buffer[index++]);
            data.throwhand = int.Parse(buffer[index++]);

            data.race = int.Parse(buffer[index++]);
            data.skin = int.Parse(buffer[index++]);

            // Reads exactly PlayerTendency.Max integers. Adding an enum member moves every later
            // field one column along, so the file needs a matching extra column.
            for (int i = 0; i < (int)PlayerTendency.Max; i++)
            {
                data.tendency[i] = int.Parse(buffer[index++]);
            }

            data.cheerSong = buffer[index++];
            data.photo = buffer[index++];
            data.photoPath = buffer[index++];
            data.emblem = buffer[index++];

            data.partsTID = int.Parse(buffer[index++]);
            data.conditionTID = int.Parse(buffer[index++]);

            // Dictionary.Add throws on a repeated card TID. Repeated player TIDs are instead
            // grouped by AddUniqueList.
            dicData.Add(data.cardTID, data);
            AddUniqueList(data.playerTID, data);
        }
        tr.Close();

        return true;
    }

    private void AddUniqueList(int playerTID, PlayerData data)
    {
        List<PlayerData> lstUnique = null;
        // Example: cards 101 and 102 that both have player TID 7 produce one list under key 7
        // holding [101, 102].
        if (dicUnique.TryGetValue(playerTID, out lstUnique) == false)
        {
            lstUnique = new List<PlayerData>();
            dicUnique.Add(playerTID, lstUnique);
        }

        lstUnique.Add(data); //하나 추가 된다면 List만 변경해줌. 해싱한 Value값은 List라서!
    }

    // 기존 코드와 통일성을 위해 static 으로 정의

    //------------------------------------------------------------------------------------------
    public static int GetCount() { return Inst.dicData.Count; }

    //------------------------------------------------------------------------------------------
    public static PlayerData GetData(int cardTID)
    {
        // For an unknown card TID the error is logged and null is returned.
        PlayerData data = null;
        if (Inst.dicData.TryGetValue(cardTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : player({1}) is not exists!", Inst.ToString(), cardTID);
        }
        return data;
    }

    public static Dictionary<int, PlayerData> GetDicData()
    {
        return Inst.dicData;
    }

    //------------------------------------------------------------------------------------------
    public static List<PlayerData> FindUniqueTID(int UniqueTID)
    {
        // The returned list is the one stored in the table, so adding or removing entries changes
        // it for every caller.
        List<PlayerData> lstUnique = null;
        if (Inst.dicUnique.TryGetValue(UniqueTID, out lstUnique) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : playerTID({1}) is not exists!", Inst.ToString(), UniqueTID);
            return null;
        }

        return lstUnique;
    }

    /// <summary>
    /// Returns the same dictionary instance as GetDicData.
    /// </summary>
    public static Dictionary<int, PlayerData> GetPlayerDataList()
    {
        return Inst.dicData;
    }

    //playerTID가 존재하는지
    public static bool IsHasUniqueTID(int uniqueTID)
    {
        // Checks without logging, unlike FindUniqueTID, so it suits probing for a player TID
        // before a lookup.
        List<PlayerData> lstUnique = null;
        if (Inst.dicUnique.TryGetValue(uniqueTID, out lstUnique) == true)
        {
            return true;
        }
        return false;
    }

}
