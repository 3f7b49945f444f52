/*
 * Describes each head coach by coach TID: team, year, display name and photo resource. Each coach
 * also has a grade, which is looked up in MyClubHeadCoachCardResouceTBL to find the card art.
 * Initialize reads the MyClubHeadCoachKind table once into a dictionary, Destroy clears it, and
 * GetData serves lookups in between.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubHeadCoachKindData
{
    public int coachTID;
    public int teamTID;
    public int year;
    public int grade;        // MyClubHeadCoachCardResouceTBL grade
    public string name;
    public string image;        // PlayerPhoto 리소스명
}

// 마이클럽 감독 종류 TBL : coachTID, teamTID, year, grade, name, image
public class MyClubHeadCoachKindTBL : Singleton<MyClubHeadCoachKindTBL>, ITable
{
    private Dictionary<int, MyClubHeadCoachKindData> dicData;

    public MyClubHeadCoachKindTBL()
    {
        dicData = new Dictionary<int, MyClubHeadCoachKindData>();
    }

    public override string ToString() { return string.Format("MyClubHeadCoachKindTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubHeadCoachKind"));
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

        // Each row must carry six columns in order, the first four of them integers. A malformed
        // row throws and ends the load.
        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            MyClubHeadCoachKindData data = new MyClubHeadCoachKindData();

            int index = 0;
            data.coachTID = int.Parse(buffer[index++]);
            data.teamTID = int.Parse(buffer[index++]);
            data.year = int.Parse(buffer[index++]);
            data.grade = int.Parse(buffer[index++]);
            data.name = buffer[index++];
            data.image = buffer[index++];

            // Rows are keyed by coachTID, and a repeated coach TID throws from Dictionary.Add.
            dicData.Add(data.coachTID, data);
        }

        tr.Close();

        return true;
    }

    public static MyClubHeadCoachKindData GetData(int coachTID)
    {
        MyClubHeadCoachKindData data = null;
        // A missing coach is logged as an error, and the method returns null instead of throwing.
        if (Inst.dicData.TryGetValue(coachTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : coach({1}) is not exists!", Inst.ToString(), coachTID);
        }
        return data;
    }
}
