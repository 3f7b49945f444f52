/*
 * Loads the uniform item TIDs each quick-match team can wear and keeps one entry per team TID in a
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchTeamUniformListData
{
    public int teamTID;
    public int uniformCount;
    public int[] uniformItemTID;    // ItemTBL TID (유니폼)
}

// 퀵매치 팀 유니폼 목록 TBL : teamTID, uniformCount, uniformItemTID x uniformCount
public class QuickMatchTeamUniformListTBL : Singleton<QuickMatchTeamUniformListTBL>, ITable
{
    private Dictionary<int, QuickMatchTeamUniformListData> dicData;

    public QuickMatchTeamUniformListTBL()
    {
        dicData = new Dictionary<int, QuickMatchTeamUniformListData>();
    }

    public override string ToString() { return string.Format("QuickMatchTeamUniformListTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchTeamUniformList"));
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
            QuickMatchTeamUniformListData data = new QuickMatchTeamUniformListData();

            int index = 0;
            data.teamTID = int.Parse(buffer[index++]);
            // uniformCount sets how many more columns the row holds. For example, the row
            // 7,2,301,302 gives team 7 the items [301, 302], and a count of 0 gives an empty
            // array.
            data.uniformCount = int.Parse(buffer[index++]);

            // A negative count makes the array allocation throw OverflowException. A count larger
            // than the number of remaining columns throws IndexOutOfRangeException.
            data.uniformItemTID = new int[data.uniformCount];
            for (int i = 0; i < data.uniformCount; i++)
            {
                data.uniformItemTID[i] = int.Parse(buffer[index++]);
            }

            // Dictionary.Add throws ArgumentException if the same team TID appears on two rows,
            // and the load stops there.
            dicData.Add(data.teamTID, data);
        }

        tr.Close();

        return true;
    }

    public static QuickMatchTeamUniformListData GetData(int teamTID)
    {
        QuickMatchTeamUniformListData data = null;
        // A missing team logs an error and returns null, so callers must check the result.
        if (Inst.dicData.TryGetValue(teamTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return data;
    }
}
