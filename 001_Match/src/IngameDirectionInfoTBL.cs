//-- Desc : the play time in seconds of each match direction (presentation) step.
//          One value per IngameDirectionInfo: rows "id,value", id = the enum's numeric value; every id must be present once.
public class IngameDirectionInfoTBL : Singleton<IngameDirectionInfoTBL>, ITable
{
    EnumValueList data = new EnumValueList("IngameDirectionInfoTBL", (int)IngameDirectionInfo.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "IngameDirectionInfo");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetPlayTime(IngameDirectionInfo type)
    {
        return Singleton<IngameDirectionInfoTBL>.Inst.data.GetValue((int)type, type);
    }
}
