/*
 * Loads the QuickMatchStatistics table and builds an array that maps each row's index to its
 * display order. LoadData stores rows by index and tracks the largest order seen. Once every row
 * is in, it calls SetDisplayIndex. GetDisplayIndex and GetMaxIndex expose those derived values.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickMatchStatisticsData
{
    public int index;

    public int title;

    public int order;

    public int valueUnit;
}

public class QuickMatchStatisticsTBL : Singleton<QuickMatchStatisticsTBL>, ITable
{
    private Dictionary<int, QuickMatchStatisticsData> dicData;
    private int[] displayIndex;

    private int displayMaxCount;

    public QuickMatchStatisticsTBL()
    {
        dicData = new Dictionary<int, QuickMatchStatisticsData>();
        displayMaxCount = 0;
    }

    public override string ToString() { return string.Format("QuickMatchStatisticsTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "QuickMatchStatistics"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file)) { return false; }

        // Reset here so that a load measures only the rows it reads itself.
        displayMaxCount = 0;
        string[] buffer;
        while (tr.ReadLine(out buffer))
        {
            QuickMatchStatisticsData data = new QuickMatchStatisticsData();

            int index = 0;
            data.index = int.Parse(buffer[index++]);

            data.title = int.Parse(buffer[index++]);

            data.order = int.Parse(buffer[index++]);

            data.valueUnit = int.Parse(buffer[index++]);

            dicData.Add(data.index, data);

            if (data.order > displayMaxCount )
            {
                displayMaxCount = data.order;
            }
        }

        // Must run after the loop, because the array size depends on every key and on the largest
        // order.
        SetDisplayIndex();

        tr.Close();

        return true;
    }

    // 기존 코드와 통일성을 위해 static 으로 정의
    public static QuickMatchStatisticsData GetData(int index)
    {
        QuickMatchStatisticsData data = null;
        if (Inst.dicData.TryGetValue(index, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : index ({1}) is not exists!", Inst.ToString(), index);
        }
        return data;
    }

    public static int GetTypeCount()
    {
        return Inst.dicData.Count;
    }

    public static int GetMaxIndex()
    {
        return Inst.displayMaxCount;
    }

    public static int[] GetDisplayIndex()
    {
        return Inst.displayIndex;
    }
    public void SetDisplayIndex()
    {
        // The size is the larger of the maximum order and the highest index plus one, so every
        // index fits. Example: indexes 0, 1 and 2 with orders 3, 1 and 2 give size 3 and
        // displayIndex [3, 1, 2]. Slots with no row stay 0.
        int size = displayMaxCount;
        foreach (int key in dicData.Keys)
        {
            if (key + 1 > size) { size = key + 1; }
        }
        displayIndex = new int[size];
        // index 순서로 저장
        foreach( KeyValuePair<int, QuickMatchStatisticsData> i in dicData )
        {
            // A negative index throws IndexOutOfRangeException here.
            displayIndex[i.Value.index] = i.Value.order;
        }
    }
}
