/*
 * Loads the item table into a dictionary keyed by TID and answers lookups by TID. ItemData is one
 * row, and its name and description are looked up in StringTBL from the stored string TIDs.
 * Initialize reads the rows through TableReader in a fixed column order. GetData returns null and
 * logs an error for an unknown TID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemData
{
    public int TID;                                 // 아이템 TID
    public int itemKindTID;                         // 아이템 종류
    public int nameStringTID;                       // 이름 스트링 TID
    public int descStringTID;                       // 설명 스트링 TID
    public string itemIcon;                         // 아이콘 이름 (ItemIcon)
    public ItemEffectType itemEffectType;           // 효과 종류
    public int itemEffectValue;                     // 효과 값 (유니폼 아이템 : uniform TID)
    public ItemStorageCategory storageCategory;     // 보관함 분류

    /// <summary>
    /// Looked up again on every read, so the text follows whatever StringTBL holds at that moment.
    /// </summary>
    public string itemName { get { return StringTBL.GetString(nameStringTID); } }
    public string itemDesc { get { return StringTBL.GetString(descStringTID); } }
}

// 아이템 TBL
// Row: TID,itemKindTID,nameStringTID,descStringTID,itemIcon,itemEffectType,itemEffectValue,storageCategory
//==================================================================================================
public class ItemTBL : Singleton<ItemTBL>, ITable
{
    // 재화 아이템 TID
    public const int goldTID = 40000001;
    /// <summary>
    /// Items.Utility.GetReward turns a reply's cash, gold and coin amounts into items with these
    /// TIDs.
    /// </summary>
    public const int cashTID = 40000002;
    public const int mileageTID = 40000003;
    public const int myClubTPTID = 40000004;
    public const int myClubSPTID = 40000005;
    public const int myClubTeamSPTID = 40000006;
    public const int challengePointTID = 40000007;

    private Dictionary<int, ItemData> dicData;

    public ItemTBL()
    {
        dicData = new Dictionary<int, ItemData>();
    }

    override public string ToString()
    {
        return string.Format("ItemTBL({0})", dicData.Count);
    }

    public bool Initialize() // database preprocess
    {
        return LoadData("TBL", "Item");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();

        // False here means the file could not be opened, and nothing is added.
        if (false == reader.Open(path, file, false))
        {
            return false;
        }

        string[] buffer;

        while (reader.ReadLine(out buffer))
        {
            ItemData data = new ItemData();

            int i = 0;

            // The cells are read in the Row order shown above, so a missing or extra column shifts
            // every later field; int.Parse throws on a non-numeric cell.
            data.TID = int.Parse(buffer[i++]);
            data.itemKindTID = int.Parse(buffer[i++]);
            data.nameStringTID = int.Parse(buffer[i++]);
            data.descStringTID = int.Parse(buffer[i++]);
            data.itemIcon = buffer[i++];
            // The cast keeps numbers the enum does not name, such as 3, as they stand in the
            // table.
            data.itemEffectType = (ItemEffectType)int.Parse(buffer[i++]);
            data.itemEffectValue = int.Parse(buffer[i++]);
            data.storageCategory = (ItemStorageCategory)int.Parse(buffer[i++]);

            // Add throws on a repeated TID, including when a second load runs without Destroy
            // first.
            dicData.Add(data.TID, data);
        }

        reader.Close();

        return true;
    }

    static public ItemData GetData(int TID)
    {
        ItemData data = null;

        if (false == Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : item({1}) is not exists!", Inst.ToString(), TID);
        }

        return data;
    }
}
