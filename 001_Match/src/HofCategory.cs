/// <summary>
/// Category title with its items. The one-argument constructor starts with an empty item list; the
/// other stores the given list reference and does not copy it.
/// </summary>
public class HofCategory
{
    public string title { get; private set; }
    public HofItemList itemList { get; private set; }

    public HofCategory(string title)
    {
        this.title = title;
        this.itemList = new HofItemList();
    }

    public HofCategory(string title, HofItemList itemList)
    {
        this.title = title;
        this.itemList = itemList;
    }
}
