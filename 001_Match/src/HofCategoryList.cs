/*
 * Wraps a category list by reference, and the list may be null. Count reports 0 for a null list,
 * and the indexer returns null for a null list or an index past the end, so callers can loop from
 * 0 to Count without extra checks.
 */
using System.Collections.Generic;

public class HofCategoryList
{
    public List<HofCategory> list;

    public HofCategoryList(List<HofCategory> list)
    {
        this.list = list;
    }

    public HofCategory this[int i]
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

    public HofCategory Get(int index)
    {
        if (list != null && list.Count > index)
            return list[index];
        else
            return null;
    }
}
