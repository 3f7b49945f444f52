//-- Desc : the fielder defaults of the match engine (catch chances, speeds, throws, position penalties).
//          One value per DefaultDefenderData: rows "id,value", id = the enum's numeric value; every id must be present once.
public class DefaultDefenderTBL : Singleton<DefaultDefenderTBL>, ITable
{
    EnumValueList data = new EnumValueList("DefaultDefenderTBL", (int)DefaultDefenderData.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "DefaultDefender");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(DefaultDefenderData type)
    {
        return Singleton<DefaultDefenderTBL>.Inst.data.GetValue((int)type, type);
    }
}
