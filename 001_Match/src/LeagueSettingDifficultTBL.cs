/*
 * Loads the league difficulty table once into a map keyed by difficult and a list in file order.
 * Static accessors read both through the singleton instance. Initialize must run before GetData,
 * GetList or maxLevel. Destroy empties both collections.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueSettingDifficult
{
    public int difficult;        // 리그 등급 (1..)
    public int difficultName;        // string ID
    public string difficultIconName;        // LeagueLevelIcon 아틀라스
}

// 리그 난이도 설정 TBL : difficult, difficultName, difficultIconName
public class LeagueSettingDifficultTBL : Singleton<LeagueSettingDifficultTBL>, ITable
{
    private Dictionary<int, LeagueSettingDifficult> dicData;
    /// <summary>
    /// The list keeps file row order; the dictionary serves lookups by difficult.
    /// </summary>
    private List<LeagueSettingDifficult> listData;

    public LeagueSettingDifficultTBL()
    {
        dicData = new Dictionary<int, LeagueSettingDifficult>();
        listData = new List<LeagueSettingDifficult>();
    }

    public override string ToString() { return string.Format("LeagueSettingDifficultTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "LeagueSettingDifficult"));
    }

    public void Destroy()
    {
        dicData.Clear();
        listData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        // The version is read but never used.
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            LeagueSettingDifficult data = new LeagueSettingDifficult();

            int index = 0;
            // Columns are read as difficult, name string ID, then icon name; any further columns
            // are ignored.
            data.difficult = int.Parse(buffer[index++]);
            data.difficultName = int.Parse(buffer[index++]);
            data.difficultIconName = buffer[index++];

            // Dictionary.Add throws on a repeated difficult. Because that happens before the list
            // is touched, the repeated row never reaches the list.
            dicData.Add(data.difficult, data);
            listData.Add(data);
        }

        tr.Close();

        return true;
    }

    public static LeagueSettingDifficult GetData(int difficult)
    {
        LeagueSettingDifficult data = null;
        // A missing difficult logs an error and returns null, so callers must check.
        if (Inst.dicData.TryGetValue(difficult, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : difficult({1}) is not exists!", Inst.ToString(), difficult);
        }
        return data;
    }

    public static List<LeagueSettingDifficult> GetList()
    {
        // This returns the table's own list, not a copy, so changing it changes the table.
        return Inst.listData;
    }

    /// <summary>
    /// This is the row count, not the largest difficult. Rows 1, 2, 3 give 3; rows 1, 2, 5 also
    /// give 3.
    /// </summary>
    public static int maxLevel { get { return Inst.listData.Count; } }
}
