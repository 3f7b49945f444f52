//-- Desc : in-match limits of the versus modes and the network latency checks.
//          One value per IngameCommonData: rows "id,value", id = the enum's numeric value; every id must be present once.
public class IngameCommonTBL : Singleton<IngameCommonTBL>, ITable
{
    EnumValueList data = new EnumValueList("IngameCommonTBL", (int)IngameCommonData.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "IngameCommon");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(IngameCommonData type)
    {
        return Singleton<IngameCommonTBL>.Inst.data.GetValue((int)type, type);
    }
}
