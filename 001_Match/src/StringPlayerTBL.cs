// 선수 이름 스트링 TBL (key : cardTID) : rows as StringList reads them (id,text(contryType 0),text(contryType 1))
//==================================================================================================
public class StringPlayerTBL : Singleton<StringPlayerTBL>, ITable
{
    private StringList lstString = new StringList("StringPlayerTBL", false);

    override public string ToString()
    {
        return lstString.ToString();
    }

    public bool Initialize() // database preprocess
    {
        return lstString.Load("StringPlayer", false);
    }

    public void Destroy()
    {
        lstString.Clear();
    }

    static public string GetString(int id, int contryType = 0)
    {
        return Inst.lstString.GetString(id, contryType);
    }
}
