/*
 * Loads player skill definitions keyed by tID, each with a level and up to two bonus stats. Each
 * row is parsed into a MyClubPlayerSkillListData, whose constructor pre-fills its AddStat slots.
 * Initialize stores the rows and Destroy clears them. GetData logs an error and returns null when
 * a tID is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubPlayerSkillListData
{
    public const int ADD_STAT_COUNT = 2;

    public class AddStat
    {
        public AddStatData addStatData;     // null : 빈 슬롯
    }

    public int tID;
    public int level;
    public AddStat[] addStat;

    /// <summary>
    /// Each of the ADD_STAT_COUNT slots gets an AddStat object up front, so addStat[i] is never
    /// null. An empty slot shows only as a null addStatData.
    /// </summary>
    public MyClubPlayerSkillListData()
    {
        addStat = new AddStat[ADD_STAT_COUNT];
        for (int i = 0; i < addStat.Length; i++)
        {
            addStat[i] = new AddStat();
        }
    }
}

// 마이클럽 선수 특성 TBL : tID, level, (statType, statValue) x 2   (statType : PlayerDetailStat, 음수면 빈 슬롯)
public class MyClubPlayerSkillListTBL : Singleton<MyClubPlayerSkillListTBL>, ITable
{
    private Dictionary<int, MyClubPlayerSkillListData> dicData;

    public MyClubPlayerSkillListTBL()
    {
        dicData = new Dictionary<int, MyClubPlayerSkillListData>();
    }

    public override string ToString() { return string.Format("MyClubPlayerSkillListTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubPlayerSkillList"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            MyClubPlayerSkillListData data = new MyClubPlayerSkillListData();

            int index = 0;
            data.tID = int.Parse(buffer[index++]);
            data.level = int.Parse(buffer[index++]);

            // Both columns of a pair are read even for an empty slot, which keeps later columns
            // aligned. For example, the row 10,3,5,20,-1,0 gives tID 10, level 3, slot 0 with stat
            // 5 and value 20, and slot 1 empty.
            for (int i = 0; i < data.addStat.Length; i++)
            {
                int statType = int.Parse(buffer[index++]);
                int statValue = int.Parse(buffer[index++]);
                if (statType >= 0)
                {
                    data.addStat[i].addStatData = new AddStatData((PlayerDetailStat)statType, statValue);
                }
            }

            dicData.Add(data.tID, data);
        }

        tr.Close();

        return true;
    }

    public static MyClubPlayerSkillListData GetData(int tID)
    {
        MyClubPlayerSkillListData data = null;
        if (Inst.dicData.TryGetValue(tID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : skill({1}) is not exists!", Inst.ToString(), tID);
        }
        return data;
    }
}
