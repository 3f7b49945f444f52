/*
 * Loads the season AI team lineup table, one row per lineup slot, and groups the rows into lists
 * under a combined level-and-team key. LoadData appends rows in file order, so each list keeps the
 * table's order. The static GetLineupList and GetLineup look groups up through the singleton
 * instance, so Initialize must run before them, and Destroy empties the groups and the row count.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonLineupData
{
    public const int ATTRIBUTE_COUNT = 3;

    public int level;               // 시즌 레벨
    public int teamTID;
    public int cardTID;
    public int lineupIndex;
    public int position;            // PlayerPosition
    public int conditionTID;        // ConditionBuffTBL TID
    public int[] attributeTIDs;     // MyClubPlayerSkillListTBL TID (0 : 빈 슬롯)

    public SeasonLineupData()
    {
        // The array is sized here so that LoadData can fill it slot by slot; each row carries
        // three attribute columns after its six fixed ones.
        attributeTIDs = new int[ATTRIBUTE_COUNT];
    }
}

// 마이클럽 시즌 AI 팀 라인업 TBL : level, teamTID, cardTID, lineupIndex, position, conditionTID, attributeTID x 3
public class SeasonLineupTBL : Singleton<SeasonLineupTBL>, ITable
{
    // key : level * 1000000 + teamTID
    private Dictionary<long, List<SeasonLineupData>> dicData;
    private int rowCount;

    public SeasonLineupTBL()
    {
        dicData = new Dictionary<long, List<SeasonLineupData>>();
        rowCount = 0;
    }

    public override string ToString() { return string.Format("SeasonLineupTBL({0})", rowCount); }

    public bool Initialize()
    {
        return (LoadData("TBL", "SeasonLineup"));
    }

    public void Destroy()
    {
        dicData.Clear();
        rowCount = 0;
    }

    private static long MakeKey(int level, int teamTID)
    {
        // The level is widened to long before the multiply. For example, level 3 and team 25 give
        // 3000025. Pairs stay distinct while teamTID is within 0..999999.
        return (long)level * 1000000L + teamTID;
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        // int.Parse throws on a non-numeric column and ends the load partway. Calling Initialize
        // again without Destroy appends rows to the existing groups.
        while (tr.ReadLine(out buffer))
        {
            SeasonLineupData data = new SeasonLineupData();

            int index = 0;
            data.level = int.Parse(buffer[index++]);
            data.teamTID = int.Parse(buffer[index++]);
            data.cardTID = int.Parse(buffer[index++]);
            data.lineupIndex = int.Parse(buffer[index++]);
            data.position = int.Parse(buffer[index++]);
            data.conditionTID = int.Parse(buffer[index++]);
            for (int i = 0; i < data.attributeTIDs.Length; i++)
            {
                data.attributeTIDs[i] = int.Parse(buffer[index++]);
            }

            long key = MakeKey(data.level, data.teamTID);
            List<SeasonLineupData> lst = null;
            // The first row of a level-and-team pair creates its list; later rows with the same
            // pair join it.
            if (dicData.TryGetValue(key, out lst) == false)
            {
                lst = new List<SeasonLineupData>();
                dicData.Add(key, lst);
            }
            lst.Add(data);
            rowCount++;
        }

        tr.Close();

        return true;
    }

    public static List<SeasonLineupData> GetLineupList(int level, int teamTID)
    {
        List<SeasonLineupData> lst = null;
        // A missing group is logged as an error and null is returned, so callers must check the
        // result.
        if (Inst.dicData.TryGetValue(MakeKey(level, teamTID), out lst) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : level({1}) team({2}) is not exists!", Inst.ToString(), level, teamTID);
        }
        return lst;
    }

    public static SeasonLineupData GetLineup(int level, int teamTID, int cardTID)
    {
        List<SeasonLineupData> lst = null;
        // Returns the first row in the group with a matching card, or null with no log.
        if (Inst.dicData.TryGetValue(MakeKey(level, teamTID), out lst))
        {
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].cardTID == cardTID)
                    return lst[i];
            }
        }
        return null;
    }
}
