//-- Desc : the limits of the pitcher-versus-batter stat correction (percent values).
//          One value per CorrectionStatValueData: rows "id,value", id = the enum's numeric value; every id must be present once.
public class CorrectionStatValueTBL : Singleton<CorrectionStatValueTBL>, ITable
{
    EnumValueList data = new EnumValueList("CorrectionStatValueTBL", (int)CorrectionStatValueData.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "CorrectionStatValue");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(CorrectionStatValueData type)
    {
        return Singleton<CorrectionStatValueTBL>.Inst.data.GetValue((int)type, type);
    }
}
