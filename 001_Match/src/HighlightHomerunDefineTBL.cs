//-- Desc : the forced hit (angles and force) of a home run shown in a highlight.
//          One value per HighlightHomerunDefineType: rows "id,value", id = the enum's numeric value; every id must be present once.
public class HighlightHomerunDefineTBL : Singleton<HighlightHomerunDefineTBL>, ITable
{
    EnumValueList data = new EnumValueList("HighlightHomerunDefineTBL", (int)HighlightHomerunDefineType.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "HighlightHomerunDefine");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(HighlightHomerunDefineType type)
    {
        return Singleton<HighlightHomerunDefineTBL>.Inst.data.GetValue((int)type, type);
    }
}
