/*
 * Models item stacks as a template id plus a count, with an extended form that adds an effect id,
 * expiry settings and looked-up item data, and a list wrapper for groups of them. ItemUnit holds
 * the count arithmetic, which refuses non-positive amounts and floors subtraction at zero.
 * ItemUnitEx adds a validity check that needs item data and a positive count, plus, for expiry
 * type 1, an unexpired timer. ItemUnits stores ItemUnitEx entries, skipping nulls, and clones them
 * one by one into a new list.
 */
using System;
using System.Collections.Generic;


public class ItemUnit
{
    public ItemUnit()
    {
        itemTID = 0;
        itemCount = 0;
    }

    public ItemUnit(int itemTID, long itemCount)
    {
        this.itemTID = itemTID;
        this.itemCount = itemCount;
    }

    public int itemTID { get; protected set; }
    public long itemCount { get; protected set; }
    /// <summary>
    /// Any positive template id counts as valid here; the count is not checked.
    /// </summary>
    public bool isValid { get { return (0 >= itemTID) ? false : true; } }


    public ItemUnit Clone()
    {
        var itemUnit = new ItemUnit();
        itemUnit.itemTID = itemTID;
        itemUnit.itemCount = itemCount;
        return itemUnit;
    }
    

    public void SetCount(long count)
    {
        itemCount = count;
    }

    /// <summary>
    /// Non-positive amounts are refused with false and leave the count as it is.
    /// </summary>
    public bool AddCount(long count)
    {
        if (0 >= count)
        {
            return false;
        }
        itemCount += count;
        return true;
    }

    /// <summary>
    /// Merges only stacks with the same template id; a different id returns false with no change.
    /// </summary>
    public bool AddCount(ItemUnitEx item)
    {
        if (itemTID != item.itemTID)
        {
            return false;
        }
        return AddCount(item.itemCount);
    }

    /// <summary>
    /// Floors at zero: a count of 5 minus 8 gives 0, not -3.
    /// </summary>
    public bool SubCount(long count)
    {
        if (0 >= count)
        {
            return false;
        }
        itemCount -= count;
        if (0 > itemCount)
        {
            itemCount = 0;
        }
        return true;
    }

    public bool SubCount(ItemUnitEx item)
    {
        if (itemTID != item.itemTID)
        {
            return false;
        }
        return SubCount(item.itemCount);
    }
}

public class ItemUnitEx : ItemUnit
{
    /// <summary>
    /// Each ItemUnitEx owns its own timer, armed through SetExprie.
    /// </summary>
    public ExpireTimer expireTimer = new ExpireTimer();

    public ItemUnitEx()
    {
        itemTID = base.itemTID;
        itemCount = base.itemCount;
        itemEffectTID = 0;
        expireType = 0;
        itemData = null;
    }

    public ItemUnitEx(int itemTID, long itemCount)
       : base(itemTID, itemCount)
    {
        this.itemTID = itemTID;
        this.itemCount = itemCount;
        itemEffectTID = 0;
        // itemData is looked up by template id; the default constructor leaves it null, so such an
        // instance never counts as valid.
        itemData = Manage.Utility.GetItemData(itemTID);
        SetExprie(0, 0);
    }

    public ItemUnitEx(int itemTID, int expireType, int expireTime, long itemCount, int itemEffectTID)
       : base(itemTID, itemCount)
    {
        this.itemTID = itemTID;
        this.itemCount = itemCount;
        this.itemEffectTID = itemEffectTID;
        itemData = Manage.Utility.GetItemData(itemTID);
        SetExprie(expireType, expireTime);
    }

    public int itemExpireSec { get; private set; }
    public int itemEffectTID { get; private set; }
    public int expireType { get; private set; }
    public ItemData itemData { get; private set; }

    /// <summary>
    /// Declared with new, so it hides the base check: through an ItemUnit-typed reference, the
    /// template-id test runs instead.
    /// </summary>
    public new bool isValid
    {
        get
        {
            return IsVaild();
        }
    }

    /// <summary>
    /// Compares only the template id and count; expiry, effect id and item data are ignored.
    /// </summary>
    public bool IsEqual(ItemUnitEx cmp)
    {
        if (itemTID != cmp.itemTID)
        {
            return false;
        }
        if (itemCount != cmp.itemCount)
        {
            return false;
        }
        return true;
    }

    public void SetExprie(int expireType, int expireSec)
    {
        this.expireType = expireType;
        itemExpireSec = expireSec;
        expireTimer.Active(expireSec);
    }
    private bool IsVaild()
    {
        if (null == itemData)
        {
            return false;
        }

        // Only expire type 1 consults the timer; every other type ignores it.
        if (1 == expireType)
        {
            return (null != itemData && 0 < itemCount && !expireTimer.isExpire);
        }
        else
        {
            return (null != itemData && 0 < itemCount);
        }
    }

    /// <summary>
    /// Hides the base Clone and rebuilds through the full constructor, so item data is looked up
    /// again and the timer is armed with the stored itemExpireSec.
    /// </summary>
    public new ItemUnitEx Clone()
    {
        return new ItemUnitEx(itemTID, expireType, itemExpireSec, itemCount, itemEffectTID);
    }
}

public class ItemUnits
{
    public ItemUnits()
    {
        items = new List<ItemUnitEx>();
    }

    public ItemUnits(int capacity)
    {
        items = new List<ItemUnitEx>(capacity);
    }

    /// <summary>
    /// A null list leaves items null; count then reports 0 and the indexer returns null.
    /// </summary>
    public ItemUnits(List<ItemUnitEx> items)
    {
        if (null == items)
        {
            return;
        }
        // Copies references rather than clones, and Add drops any nulls in the source.
        this.items = new List<ItemUnitEx>(items.Count);
        foreach (var item in items)
        {
            Add(item);
        }
    }

    public List<ItemUnitEx> items { get; private set; }
    public int count { get { return (null != items) ? items.Count : 0; } }
    public bool isValid { get { return (0 >= count)? false : true; } }
    public ItemUnitEx this[int i]
    {
        // Indices at or past count yield null instead of throwing.
        get { return (i >= count) ? null : items[i]; }
    }


    public void Add(ItemUnitEx item)
    {
        if (null != item)
        {
            items.Add(item);
        }
    }

    public ItemUnitEx At(int index)
    {
        if (index < count)
        {
            return items[index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Removes only the first stack with this template id; returning right after Remove keeps the
    /// foreach from stepping over the changed list.
    /// </summary>
    public bool Remove(int itemID)
    {
        foreach(var item in items)
        {
            if (item.itemTID == itemID)
            {
                items.Remove(item);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches by IsEqual, so it removes the first stack with the same id and count, not
    /// necessarily the given instance.
    /// </summary>
    public bool Remove(ItemUnitEx item)
    {
        foreach (var item_ in items)
        {
            if (item_.IsEqual(item))
            {
                items.Remove(item_);
                return true;
            }
        }
        return false;
    }

    public void Clear()
    {
        items.Clear();
    }

    /// <summary>
    /// Each entry is copied through ItemUnitEx.Clone, so the new list shares no stacks with this
    /// one.
    /// </summary>
    public ItemUnits Clone()
    {
        var clone = new ItemUnits(items.Count);
        foreach (var item in items)
        {
            clone.Add(item.Clone());
        }
        return clone;
    }
}
