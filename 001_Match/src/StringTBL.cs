// 스트링 TBL : rows as StringList reads them (id,text(contryType 0),text(contryType 1))
//==================================================================================================
public class StringTBL : Singleton<StringTBL>, ITable
{
    private StringList lstString = new StringList("StringTBL", false);

    override public string ToString()
    {
        return lstString.ToString();
    }

    public bool Initialize() // database preprocess
    {
        // Passing false makes StringList open the file through TableReader.Open("TBL", file,
        // false) and not the Resources path.
        return lstString.Load("String", false);
    }

    public void Destroy()
    {
        lstString.Clear();
    }

    static public string GetString(int id, int contryType = 0)
    {
        // Returns null for an unknown id. An out-of-range or empty contryType column falls back to
        // column 0.
        return Inst.lstString.GetString(id, contryType);
    }
}
