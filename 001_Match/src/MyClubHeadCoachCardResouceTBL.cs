/*
 * Maps a head coach card grade to the sprite names used to draw that card: the grade icon, the
 * card background and the name background. Initialize loads the MyClubHeadCoachCardResouce table
 * into a dictionary keyed by grade, and GetData reads from it until Destroy clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubHeadCoachCardResouceData
{
    public int grade;
    public string cardGradeIcon;        // HeadCoachCardIcon 아틀라스
    public string cardBG;        // HeadCoachCardBG 아틀라스
    public string nameBG;        // HeadCoachCardBG 아틀라스
}

// 마이클럽 감독 카드 리소스 TBL : grade, cardGradeIcon, cardBG, nameBG
public class MyClubHeadCoachCardResouceTBL : Singleton<MyClubHeadCoachCardResouceTBL>, ITable
{
    private Dictionary<int, MyClubHeadCoachCardResouceData> dicData;

    public MyClubHeadCoachCardResouceTBL()
    {
        dicData = new Dictionary<int, MyClubHeadCoachCardResouceData>();
    }

    public override string ToString() { return string.Format("MyClubHeadCoachCardResouceTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubHeadCoachCardResouce"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Reads rows until ReadLine fails. Each row has one integer grade followed by three strings,
    /// taken as written. The method returns false if the file cannot be opened, otherwise true.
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
            MyClubHeadCoachCardResouceData data = new MyClubHeadCoachCardResouceData();

            int index = 0;
            data.grade = int.Parse(buffer[index++]);
            data.cardGradeIcon = buffer[index++];
            data.cardBG = buffer[index++];
            data.nameBG = buffer[index++];

            // If a grade is listed twice, Dictionary.Add throws and the load stops.
            dicData.Add(data.grade, data);
        }

        tr.Close();

        return true;
    }

    public static MyClubHeadCoachCardResouceData GetData(int grade)
    {
        MyClubHeadCoachCardResouceData data = null;
        // An unknown grade logs an error and returns null.
        if (Inst.dicData.TryGetValue(grade, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : grade({1}) is not exists!", Inst.ToString(), grade);
        }
        return data;
    }
}
