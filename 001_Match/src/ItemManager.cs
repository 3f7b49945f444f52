/*
 * Holds the inventory as a list of ItemBase entries identified by unique ID. It supports adding,
 * using and deleting items by UID, and returns filtered, sorted views. Most lookups first call
 * OptimizeVaild, which purges entries whose isValid is false. GetItems stores its filter arguments
 * in the cur fields, and the filter predicates read them from there, so these fields are shared
 * state. ItemBase reads and writes count, template and expiry through an ItemUnitEx. Initialize
 * must run first, because it creates itemList.
 */
using SRDebugger;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : Singleton<ItemManager>
{
    /// <summary>
    /// Set by GetItems and read by the FilteringBy predicates handed to Filter; Reset_Filter
    /// restores the defaults that mean no filter.
    /// </summary>
    private ItemStorageCategory curGameMode;
    private ItemEffectType curType;
    private ItemSort curSort;
    private int curKind;

    /// <summary>
    /// Reports 0 before Initialize has created the list.
    /// </summary>
    public int count{
        get { return itemList == null ? 0: itemList.Count; }
    }

    public bool isValid{
        get { return 0 < count; }
    }
    
    private List<ItemBase> itemList;

    public ItemManager() { }

    /// <summary>
    /// GetItemByUID and the other lookups use itemList without a null check, so this must run
    /// before them.
    /// </summary>
    public void Initialize(){
        itemList = new List<ItemBase>();
        Reset_Filter();
    }

    /// <summary>
    /// Empties the list but keeps it, so later calls still work without another Initialize.
    /// </summary>
    public void Destroy(){
        itemList.Clear();
        Reset_Filter();    
    }

    private void Reset_Filter(){
        curGameMode = ItemStorageCategory.None;
        curType = ItemEffectType.None;
        curSort = ItemSort.SortNo;
        curKind = -1;
    }

    /// <summary>
    /// GetItemByUID purges invalid entries first. A UID that already exists only grows its count
    /// and returns the existing object. Otherwise Build creates the item, and the result is null
    /// when the template has no table data.
    /// </summary>
    public ItemBase AddItem(int itemUID, int itemTID, int itemCount, int expireType, int expireTime, int itemEffectTID) {
        ItemBase itemBase = GetItemByUID(itemUID);

        if (null != itemBase) {
            itemBase.AddCount(itemCount);
        }
        else {        
            itemBase = ItemBase.Build(itemUID, itemTID, itemCount, expireType, expireTime, itemEffectTID);
            
            if (null != itemBase) {
                itemList.Add(itemBase);
            }
        }

        return itemBase;
    }

    /// <summary>
    /// Unlike the lookups, this skips the purge. It changes only the first entry with the UID and
    /// does nothing when the UID is absent.
    /// </summary>
    public void AddCount(int itemUID, int itemCount) {
        int loop = count;
        for(int i=0; i<loop; ++i){
            if (itemList[i].itemUID == itemUID) {
                itemList[i].AddCount(itemCount);
                break;
            }
        }
    }

    public ItemBase GetItemByUID(int itemUID) {
        OptimizeVaild();

        for (int i=0; i<itemList.Count; ++i) {
            if (itemList[i].itemUID == itemUID) {
                return itemList[i];
            }
        }

        return null;
    }

    public ItemBase GetItemByTID(int itemTID) {
        OptimizeVaild();

        for (int i=0; i<itemList.Count; ++i) {
            if (itemList[i].itemTID == itemTID) {
                return itemList[i];
            }
        }

        return null;
    }

    public ItemBase GetItemByEffectType(ItemEffectType effectType){
        OptimizeVaild();

        for (int i=0;i<itemList.Count; ++i){
            if (itemList[i].itemData.itemEffectType == effectType){
                return itemList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null for an unknown UID. When the count after subtraction is 0 or less, the entry is
    /// removed, and the removed object is still returned. For example, a count of 3 with 5 used
    /// leaves -2 and deletes the item.
    /// </summary>
    public ItemBase UseItem(int itemUID, int itemCount) {
        ItemBase itemBase = GetItemByUID(itemUID);

        if (null != itemBase) {
            itemBase.UseItem(itemCount);

            if (itemBase.itemCount <= 0) {
                itemBase = DelItem(itemUID); 
            }
        }

        return itemBase;
    }

    /// <summary>
    /// Removes only the first entry with the UID and returns it, or null if none matched.
    /// </summary>
    public ItemBase DelItem(int itemUID) {
        ItemBase itemBase = null;

        for (int i=0; i<itemList.Count; ++i) {
            if (itemList[i].itemUID == itemUID) {
                itemBase = itemList[i];
                itemList.RemoveAt(i);
                break;
            }
        }

        return itemBase;
    }

    //아이템 필터링
    public List<ItemBase> GetItems( ItemStorageCategory gameModeFilter = ItemStorageCategory.None,
                                    ItemEffectType itemType = ItemEffectType.None,
                                    int itemKind = -1, 
                                    ItemSort itemSort = ItemSort.SortNo ) {
        OptimizeVaild();
        curGameMode = gameModeFilter;
        curType = itemType;
        curKind = itemKind;
        curSort = itemSort;

        // With no filter active, list stays the stored itemList itself, so the Sort below reorders
        // the inventory in place and the caller gets the internal list.
        List<ItemBase> list = itemList;

        // None and -1 are the values that mean a category is not filtered.
        if (ItemStorageCategory.None != curGameMode)
            list = Manage.Utility.Filter(list, this.FilteringByMode);
        if (-1 != itemKind) 
            list = Manage.Utility.Filter(list, this.FilteringByKind);
        if (ItemEffectType.None != curType)
            list = Manage.Utility.Filter(list, this.FilteringByType);
  
        if (null != list){
            list.Sort(SortingItems);
        }

        // An empty result comes back as null rather than as an empty list.
        return (null != list && 0 < list.Count) ? list : null;
    }

    /// <summary>
    /// The overloads fill each unused filter with None or -1 and delegate to the full version.
    /// </summary>
    public List<ItemBase> GetItems( ItemStorageCategory gameModeFilter, ItemSort itemSort = ItemSort.SortNo ) {
        return GetItems(gameModeFilter, ItemEffectType.None, -1, itemSort);
    }

    public List<ItemBase> GetItems( ItemEffectType itemType, ItemSort itemSort = ItemSort.SortNo) {
        return GetItems(ItemStorageCategory.None, itemType, -1, itemSort);
    }


    public List<ItemBase> GetItems( int itemKind, ItemSort itemSort = ItemSort.SortNo ) {
        return GetItems(ItemStorageCategory.None, ItemEffectType.None, itemKind, itemSort);
    }

    public List<ItemBase> GetItems( ItemStorageCategory gameModeFilter, ItemEffectType itemType, ItemSort itemSort = ItemSort.SortNo ) {
        return GetItems(gameModeFilter, itemType, -1, itemSort);
    }

    public List<ItemBase> GetItems( ItemStorageCategory gameModeFilter, int itemKind, ItemSort itemSort = ItemSort.SortNo ) {
        return GetItems(gameModeFilter, ItemEffectType.None, itemKind, itemSort);
    }

    public List<ItemBase> GetItems( ItemEffectType itemType, int itemKind, ItemSort itemSort = ItemSort.SortNo ) {
        return GetItems(ItemStorageCategory.None, itemType, itemKind, itemSort);
    }

    public void OptimizeVaild()
    {
        int itemCount = itemList.Count - 1;

        if (itemCount < 0){
            return;
        }

        // Walks backwards so each removal cannot shift an entry that has not been checked yet.
        for(int i=itemCount; -1<i; --i){
            if (false == itemList[i].isValid){
                DelItem(itemList[i].itemUID);    
            }
        }
    }

    private bool FilteringByMode(ItemBase itemBase){
        return (curGameMode == itemBase.itemData.storageCategory) ? true:false;
    }

    private bool FilteringByType(ItemBase itemBase){
        return (curType == itemBase.itemData.itemEffectType) ? true:false;
    }

    private bool FilteringByKind(ItemBase itemBase){
        return (curKind == itemBase.itemData.itemKindTID)? true:false;
    }
    
    /// <summary>
    /// CompareBySortNo returns 0 for every pair, so the order comes from CompareByUID alone.
    /// </summary>
    private int SortingItems(ItemBase lib, ItemBase rib){
        if (null == lib || null == rib)
            return -1;

        int result = 0;

        result = CompareBySortNo(lib, rib);
        if (0 != result)
            return result;

        return CompareByUID(lib, rib);
    }

    /// <summary>
    /// Sorts by descending UID: for UIDs 7 and 3 this returns -1, so 7 is placed first.
    /// </summary>
    private int CompareByUID(ItemBase lib, ItemBase rib){
        if (lib.itemUID < rib.itemUID)
            return 1;
        else if (lib.itemUID > rib.itemUID)
            return -1;
        else 
            return 0;
    }

    private int CompareBySortNo(ItemBase lib, ItemBase rib){
        return 0;
    }
}

public class ItemBase
{
    public int itemUID {get; private set;}
    public ItemUnitEx itemUnit {get; private set;}
    /// <summary>
    /// These getters return 0 or null when no ItemUnitEx is attached.
    /// </summary>
    public int itemTID {get { return null == itemUnit ? 0 : itemUnit.itemTID; }}
    public int itemCount {
        get { return null == itemUnit ? 0 : (int)itemUnit.itemCount; }
        // Writes go to itemUnit.SetCount and are ignored when there is no unit.
        private set { if (null != itemUnit) itemUnit.SetCount(value); }
    }
    public int expireSec {get { return null == itemUnit ? 0 : itemUnit.itemExpireSec; }}
    public ItemData itemData {get { return null == itemUnit ? null : itemUnit.itemData; } }
    /// <summary>
    /// An item is valid only when it has a unit, a UID above 0, and the unit itself reports it as
    /// valid.
    /// </summary>
    public bool isValid {get { return null != itemUnit && 0 < itemUID && itemUnit.isValid ? true : false; }}

    public ItemBase(int itemUID, int itemTID, int itemCount, int expireType, int expireSec, int itemEffectTID){
        this.itemUID = itemUID;
        this.itemUnit = new ItemUnitEx(itemTID, expireType, expireSec, itemCount, itemEffectTID);
    }
    
    public ItemBase(int itemUID, ItemUnitEx itemUnit ){
        this.itemUID = itemUID;
        this.itemUnit = itemUnit;
    }

    public void AddCount(int addCount) {
        itemCount = itemCount + addCount;
    }

    public void UseItem(int itemCount){
        this.itemCount = this.itemCount - itemCount;
    }

	/// <summary>
	/// Returns null when ItemTBL has no data for the template; otherwise it builds a new
	/// ItemUnitEx-backed item.
	/// </summary>
	public static ItemBase Build(int itemUID, int itemTID, int itemCount, int expireType, int expireTime, int itemEffectTID){
        ItemData data = ItemTBL.GetData(itemTID);
        if (null == data) {
            return null;
        }

		return new ItemBase(itemUID, itemTID, itemCount, expireType, expireTime, itemEffectTID);
	}
}
