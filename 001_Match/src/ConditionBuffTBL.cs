//-- Desc : the stat change of a player's condition (best .. worst) for pitcher control/breaking and batter eye/contact.
//          One value per ConditionBuffData: rows "id,value", id = the enum's numeric value; every id must be present once.
public class ConditionBuffTBL : Singleton<ConditionBuffTBL>, ITable
{
    EnumValueList data = new EnumValueList("ConditionBuffTBL", (int)ConditionBuffData.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "ConditionBuff");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(ConditionBuffData type)
    {
        return Singleton<ConditionBuffTBL>.Inst.data.GetValue((int)type, type);
    }
}
