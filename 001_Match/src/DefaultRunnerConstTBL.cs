namespace Match
{
    //-- Desc : the runner defaults of the match engine (base speed, start delays, lead, steal).
    //          One value per DefaultRunnerConstType: rows "id,value", id = the enum's numeric value; every id must be present once.
    public class DefaultRunnerConstTBL : Singleton<DefaultRunnerConstTBL>, ITable
    {
        EnumValueList data = new EnumValueList("DefaultRunnerConstTBL", (int)DefaultRunnerConstType.total);

        public override string ToString()
        {
            return data.ToString();
        }

        public bool Initialize()
        {
            return data.Load("TBL", "DefaultRunnerConst");
        }

        public void Destroy()
        {
            data.Clear();
        }

        public static float GetData(DefaultRunnerConstType type)
        {
            return Singleton<DefaultRunnerConstTBL>.Inst.data.GetValue((int)type, type);
        }
    }
}
