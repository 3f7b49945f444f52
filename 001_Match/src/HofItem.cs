/// <summary>
/// Hall-of-fame record with title, subtitle and record value set by the constructor. The other
/// integer fields stay 0 unless assigned elsewhere, and the nested Reward struct holds a weekly and
/// a total record.
/// </summary>
public class HofItem
{
    public int mainCategory;
    public int subCategory;

    public int groupTID;

    public int accountTID;
    public int accountLevel;
    public int emblemTID;

    public int record;

    public string title;
    public string subTitle;



    public HofItem(string title, string subTitle, int record)
    {
        this.title = title;
        this.subTitle = subTitle;
        this.record = record;
    }

    public struct Reward
    {
        public int weekRecord;
        public int totalRecord;
    }
}
