/*
 * Holds the opening rules for farm (second-team) player slots, keyed by slot number: whether a
 * slot starts open, and which currency and cost open it. Initialize fills the dictionary from the
 * MyClubFarmPlayerSlot table and Destroy empties it, so GetData and count only reflect data
 * between those two calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubFarmPlayerSlotData
{
    public int slotNo;
    public bool isActive;        // 기본 개방 여부
    public MoneyType moneyType;        // 개방 재화
    public long moneyValue;        // 개방 비용
}

// 마이클럽 2군(FA) 선수 슬롯 TBL : slotNo, isActive, moneyType, moneyValue
public class MyClubFarmPlayerSlotTBL : Singleton<MyClubFarmPlayerSlotTBL>, ITable
{
    private Dictionary<int, MyClubFarmPlayerSlotData> dicData;

    public MyClubFarmPlayerSlotTBL()
    {
        dicData = new Dictionary<int, MyClubFarmPlayerSlotData>();
    }

    public override string ToString() { return string.Format("MyClubFarmPlayerSlotTBL({0})", dicData.Count); }

    public bool Initialize()
    {
        return (LoadData("TBL", "MyClubFarmPlayerSlot"));
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Returns false only when the file cannot be opened; once it is opened, the method always
    /// returns true.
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
            MyClubFarmPlayerSlotData data = new MyClubFarmPlayerSlotData();

            int index = 0;
            data.slotNo = int.Parse(buffer[index++]);
            // Any nonzero value means open, so both 1 and 2 give true.
            data.isActive = int.Parse(buffer[index++]) != 0;
            data.moneyType = (MoneyType)int.Parse(buffer[index++]);
            data.moneyValue = long.Parse(buffer[index++]);

            // Dictionary.Add throws on a repeated slot number, so each slotNo must appear only
            // once.
            dicData.Add(data.slotNo, data);
        }

        tr.Close();

        return true;
    }

    public static MyClubFarmPlayerSlotData GetData(int slotNo)
    {
        MyClubFarmPlayerSlotData data = null;
        // An unknown slot logs an error and yields null.
        if (Inst.dicData.TryGetValue(slotNo, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : slot({1}) is not exists!", Inst.ToString(), slotNo);
        }
        return data;
    }

    public int count { get { return dicData.Count; } }
}
