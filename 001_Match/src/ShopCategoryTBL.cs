/*
 * Loads the ShopCategory table into two lookups. The first finds a category by its TID. The second
 * groups categories by kind TID, and each group is sorted by orderNo once the whole file has been
 * read. Both static lookups read through the singleton instance, so Initialize must have run
 * before they are used. Each lookup logs an error and returns null for a missing key. Destroy
 * empties both maps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopCategoryData
{
    public int TID;                 // 상점 분류 TID
    public int kindTID;             // 상점 종류
    public int nameStringTID;       // 탭 이름 스트링 TID
    public int orderNo;             // 탭 순서
}

// 상점 분류(서브 탭) TBL
// Row: TID,kindTID,nameStringTID,orderNo
//==================================================================================================
public class ShopCategoryTBL : Singleton<ShopCategoryTBL>, ITable
{
    /// <summary>
    /// Keyed by category TID. A TID that repeats in the file makes Dictionary.Add throw, which
    /// stops the load partway.
    /// </summary>
    private Dictionary<int, ShopCategoryData> dicData;
    private Dictionary<int, List<ShopCategoryData>> dicKind;    // key : kindTID

    public ShopCategoryTBL()
    {
        dicData = new Dictionary<int, ShopCategoryData>();
        dicKind = new Dictionary<int, List<ShopCategoryData>>();
    }

    override public string ToString()
    {
        return string.Format("ShopCategoryTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "ShopCategory");
    }

    public void Destroy()
    {
        dicData.Clear();
        dicKind.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        // Each row needs at least four integer columns. A shorter row throws
        // IndexOutOfRangeException, and a non-numeric field throws FormatException from int.Parse.
        while (reader.ReadLine(out buffer))
        {
            ShopCategoryData data = new ShopCategoryData();

            int i = 0;

            data.TID = int.Parse(buffer[i++]);
            data.kindTID = int.Parse(buffer[i++]);
            data.nameStringTID = int.Parse(buffer[i++]);
            data.orderNo = int.Parse(buffer[i++]);

            // This runs before grouping, so a row whose TID is rejected here never reaches dicKind
            // either.
            dicData.Add(data.TID, data);

            // The first row of a kind creates its list. Later rows of the same kind append to it,
            // so a kind with rows 5 and 7 ends with both in one list.
            List<ShopCategoryData> list = null;
            if (false == dicKind.TryGetValue(data.kindTID, out list))
            {
                list = new List<ShopCategoryData>();
                dicKind.Add(data.kindTID, list);
            }
            list.Add(data);
        }

        reader.Close();

        // Sorting runs once, after every row is in. For example, orderNo values 3, 1, 2 become 1,
        // 2, 3. List.Sort is not stable, so rows with equal orderNo may come out in either order.
        foreach (List<ShopCategoryData> list in dicKind.Values)
        {
            list.Sort((left, right) => left.orderNo.CompareTo(right.orderNo));
        }

        return true;
    }

    static public ShopCategoryData GetData(int TID)
    {
        ShopCategoryData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : category({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }

    /// <summary> 상점 종류의 분류 목록 (순서대로), 없으면 null </summary>
    static public List<ShopCategoryData> GetList(int kindTID)
    {
        List<ShopCategoryData> list = null;

        if (false == Inst.dicKind.TryGetValue(kindTID, out list))
        {
            Debug.LogErrorFormat("[TBL] {0} : kind({1}) is not exists!", Inst.ToString(), kindTID);
        }

        // The stored list itself is returned, so a caller that changes it changes what later calls
        // see.
        return list;
    }
}
