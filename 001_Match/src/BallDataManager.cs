/*
 * Holds an in-memory list of BallData pitch settings, filled from a line-per-value text table and
 * written back to a file under Assets/Resources/TBL. LoadData clears the list and rebuilds it
 * record by record. SaveData writes the same layout in list order, and the Insert and Delete
 * methods edit the list in between. A shared cursor, curIndex, backs the first, current, previous
 * and next getters, which wrap around the ends of the list. Every getter indexes the list
 * directly, so on an empty list each one throws ArgumentOutOfRangeException.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class BallDataManager
{
    List<BallData> ballList;

    int curIndex;
    BallData curBallData;

    /// <summary>
    /// Seed for new TIDs; LoadData moves it past the loaded records so that GetID hands out numbers
    /// above them.
    /// </summary>
    int lastID = 1000000;
    /// <summary>
    /// Pre-increments, so the first ID handed out after the seed is 1000001.
    /// </summary>
    int GetID()
    {
        return ++lastID;
    }

    public BallDataManager(TextAsset ta)
    {
        ballList = new List<BallData>();

        LoadData( ta );
    }

    /// <summary>
    /// Copies only the first count entries of SPMax and SPMin into fresh arrays, so both inputs
    /// need at least count elements; the caller's arrays are not kept.
    /// </summary>
    public void InsertData(string name, int count, Vector3[] SPMax, Vector3[] SPMin , float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio )
    {
        BallData tmp = new BallData();
        tmp.TID = GetID();
        tmp.dataName = name;
        tmp.count = count;
        tmp.SPMax = new Vector3[count];
        tmp.SPMin = new Vector3[count];
        tmp.inTime = fInTime;
        tmp.outTime = fOutTime;
        tmp.minSpeed = fMinSpeed;
        tmp.maxSpeed = fMaxSpeed;
        tmp.throwSpeedRatio = fThrowViewThrowRatio;

        for (int i = 0; i < count; i++)
        {
            tmp.SPMax[i] = SPMax[i];
            tmp.SPMin[i] = SPMin[i];
        }
        ballList.Add(tmp);
    }

    /// <summary>
    /// Sets only the ID and name; every other field keeps BallData's default until the caller fills
    /// in the returned object.
    /// </summary>
    public BallData InsertData(string name)
    {
        BallData tmp = new BallData();
        tmp.TID = GetID();
        tmp.dataName = name;

        ballList.Add(tmp);
        return tmp;
    }

    /// <summary>
    /// Removes only the first entry with a matching name. Returning straight after Remove stops the
    /// foreach from going on over a changed list, which would throw. The cursor goes back to 0
    /// whether or not a match was found.
    /// </summary>
    public void DeleteData(string name)
    {
        foreach (BallData data in ballList)
        {
            if (data.dataName == name)
            {
                ballList.Remove(data);
                curIndex = 0;
                return;
            }
        }
        curIndex = 0;
    }

    void Clear()
    {
        ballList.Clear();
    }

    public void LoadData(TextAsset ta)
    {
        Clear();

        // Each record is laid out as TID, name, count, then count x/y/z line triples for SPMax,
        // count triples for SPMin, and finally inTime, outTime, minSpeed, maxSpeed and
        // throwSpeedRatio. The table opens with a version line and a record count.
        MemoryStream ms = new MemoryStream( ta.bytes );
        StreamReader sr = new StreamReader( ms );

        string read = sr.ReadLine();
        int version = int.Parse(read);
        read = sr.ReadLine();
        int dataCount = int.Parse(read);

        Vector3 v3;
        BallData data = null;

        for (int i = 0; i < dataCount; i++)
        {
            data = new BallData();

            read = sr.ReadLine();
            data.TID = int.Parse(read);
            // lastID follows the last record read, not the largest TID, so the table should list
            // TIDs in ascending order. Example: if the last TID is 1000005, the increment after
            // the loop makes it 1000006, and GetID then returns 1000007.
            lastID = data.TID;

            data.dataName = sr.ReadLine();

            read = sr.ReadLine();           //count param
            data.count = int.Parse(read);

            data.SPMax = new Vector3[data.count];
            for (int j = 0; j < data.count; j++)
            {
                read = sr.ReadLine();
                // float.Parse here and the ToString calls in SaveData both use the current
                // culture, so a table round-trips only under the same decimal separator.
                v3.x = float.Parse(read);
                read = sr.ReadLine();
                v3.y = float.Parse(read);
                read = sr.ReadLine();
                v3.z = float.Parse(read);
                data.SPMax[j] = v3;
            }

            data.SPMin = new Vector3[data.count];
            for (int j = 0; j < data.count; j++)
            {
                read = sr.ReadLine();
                v3.x = float.Parse(read);
                read = sr.ReadLine();
                v3.y = float.Parse(read);
                read = sr.ReadLine();
                v3.z = float.Parse(read);
                data.SPMin[j] = v3;
            }

            read = sr.ReadLine();
            data.inTime = float.Parse(read);
            read = sr.ReadLine();
            data.outTime = float.Parse(read);
            read = sr.ReadLine();
            data.minSpeed = float.Parse(read);
            read = sr.ReadLine();
            data.maxSpeed = float.Parse(read);
            read = sr.ReadLine();
            data.throwSpeedRatio = float.Parse(read);

            ballList.Add(data);
        }
        lastID++;

        sr.Close();
    }

    public void SaveData(string filename)
    {
        // The path is relative to the working directory, which in the editor is the project root;
        // CreateText overwrites an existing file.
        FileInfo fi = new FileInfo("./Assets/Resources/TBL/" + filename);
        StreamWriter sw = fi.CreateText();

        sw.WriteLine("1");        //version
        sw.WriteLine(ballList.Count.ToString());

        foreach (BallData data in ballList)
        {
            sw.WriteLine(data.TID.ToString());
            sw.WriteLine(data.dataName);

            sw.WriteLine(data.count.ToString());

            for (int j = 0; j < data.count; j++)
            {
                sw.WriteLine(data.SPMax[j].x.ToString());
                sw.WriteLine(data.SPMax[j].y.ToString());
                sw.WriteLine(data.SPMax[j].z.ToString());
            }
            for (int j = 0; j < data.count; j++)
            {
                sw.WriteLine(data.SPMin[j].x.ToString());
                sw.WriteLine(data.SPMin[j].y.ToString());
                sw.WriteLine(data.SPMin[j].z.ToString());
            }
            sw.WriteLine(data.inTime.ToString());
            sw.WriteLine(data.outTime.ToString());
            sw.WriteLine(data.minSpeed.ToString());
            sw.WriteLine(data.maxSpeed.ToString());
            sw.WriteLine(data.throwSpeedRatio.ToString());
        }
        sw.Close();
    }
	
    public BallData GetFirstBallData()
    {
        curIndex = 0;
        return ballList[0];
    }

    /// <summary>
    /// A cursor out of range at either end snaps back to 0 instead of failing.
    /// </summary>
    public BallData GetCurBallData()
    {
        if (curIndex < 0)
        {
            curIndex = 0;
        }
        else if (ballList.Count <= curIndex)
        {
            curIndex = 0;
        }

        return ballList[curIndex];
    }


    /// <summary>
    /// Wraps around: with three entries, stepping back from index 0 lands on index 2.
    /// </summary>
    public BallData GetPrevBallData()
    {
        curIndex--;
        if (curIndex < 0)
        {
            curIndex = ballList.Count - 1;
        }
        else if (ballList.Count <= curIndex)
        {
            curIndex = 0;
        }
        return ballList[curIndex];
    }

    /// <summary>
    /// Wraps around: with three entries, stepping on from index 2 lands on index 0.
    /// </summary>
    public BallData GetNextBallData()
    {
        curIndex++;
        if (curIndex < 0)
        {
            curIndex = 0;
        }
        else if (ballList.Count <= curIndex)
        {
            curIndex = 0;
        }

        return ballList[curIndex];
    }
}
