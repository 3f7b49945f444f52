/*
 * List wrapper for hall-of-fame items that tolerates a null list. Count gives 0, and Get returns
 * null for a null list or an index past the end.
 */
using System.Collections.Generic;

public class HofItemList
{
    public List<HofItem> list;

    public HofItemList()
    {
        list = new List<HofItem>();
    }

    /// <summary>
    /// Stores the reference as given, so changes to it show through this wrapper. It may be null.
    /// </summary>
    public HofItemList(List<HofItem> list)
    {
        this.list = list;
    }

    public HofItem this[int i]
    {
        get
        {
            return Get(i);
        }
    }

    public int Count
    {
        get
        {
            return (list == null) ? 0 : list.Count;
        }
    }

    public HofItem Get(int index)
    {
        if (list != null && list.Count > index)
            return list[index];
        else
            return null;
    }

    /// <summary>
    /// Null items are ignored, and nothing is added while the list is null.
    /// </summary>
    public void Add(HofItem item)
    {
        if (list != null && item != null)
            list.Add(item);
    }



}
