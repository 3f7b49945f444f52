namespace Match
{
    //-- Desc : the pitcher defaults of the match engine (control, tension, careless pitches, stamina and fatigue).
    //          One value per DefaultPitcherData: rows "id,value", id = the enum's numeric value; every id must be present once.
    public class DefaultPitcherTBL : Singleton<DefaultPitcherTBL>, ITable
    {
        EnumValueList data = new EnumValueList("DefaultPitcherTBL", (int)DefaultPitcherData.Max);

        public override string ToString()
        {
            return data.ToString();
        }

        public bool Initialize()
        {
            return data.Load("TBL", "DefaultPitcher");
        }

        public void Destroy()
        {
            data.Clear();
        }

        public static float GetData(DefaultPitcherData type)
        {
            return Singleton<DefaultPitcherTBL>.Inst.data.GetValue((int)type, type);
        }
    }
}
