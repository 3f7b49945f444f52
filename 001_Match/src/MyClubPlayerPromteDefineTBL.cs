/*
 * Records, for each card kind TID, whether a player card of that kind may be promoted. Initialize
 * loads the MyClubPlayerPromteDefine table into a dictionary, GetData answers lookups, and Destroy
 * clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubPlayerPromteDefineData
{
    public int cardKindTID;
    public bool isAbleUpgrade;        // 승급 가능 여부
}

// 마이클럽 선수 승급 정의 TBL : cardKindTID, isAbleUpgrade
public class MyClubPlayerPromteDefineTBL : Singleton<MyClubPlayerPromteDefineTBL>, ITable
{
    private Dictionary<int, MyClubPlayerPromteDefineData> dicData;

    public MyClubPlayerPromteDefineTBL()
    {
        dicData = new Dictionary<int, MyClubPlayerPromteDefineData>();
    }

    public override string ToString() { return string.Format("MyClubPlayerPromteDefineTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubPlayerPromteDefine"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Returns false only if the table cannot be opened. Each row that parses adds one entry.
    /// </summary>
    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        int version;
        tr.ReadVersion(out version);

        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            MyClubPlayerPromteDefineData data = new MyClubPlayerPromteDefineData();

            int index = 0;
            data.cardKindTID = int.Parse(buffer[index++]);
            // The second column is an integer flag: zero means false and any other value means
            // true, so both 1 and 5 allow promotion.
            data.isAbleUpgrade = int.Parse(buffer[index++]) != 0;

            dicData.Add(data.cardKindTID, data);
        }

        tr.Close();

        return true;
    }

    public static MyClubPlayerPromteDefineData GetData(int cardKindTID)
    {
        MyClubPlayerPromteDefineData data = null;
        // An unknown kind logs an error and returns null, so callers need a null check before
        // reading isAbleUpgrade.
        if (Inst.dicData.TryGetValue(cardKindTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : cardKind({1}) is not exists!", Inst.ToString(), cardKindTID);
        }
        return data;
    }
}
