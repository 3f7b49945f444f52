namespace Match
{
    //-- Desc : the batter defaults of the match engine (guess range, hit zones, hit power and angles, hot/cold colours).
    //          One value per DefaultBatterData: rows "id,value", id = the enum's numeric value; every id must be present once.
    public class DefaultBatterTBL : Singleton<DefaultBatterTBL>, ITable
    {
        EnumValueList data = new EnumValueList("DefaultBatterTBL", (int)DefaultBatterData.Max);

        public override string ToString()
        {
            return data.ToString();
        }

        public bool Initialize()
        {
            return data.Load("TBL", "DefaultBatter");
        }

        public void Destroy()
        {
            data.Clear();
        }

        public static float GetData(DefaultBatterData type)
        {
            return Singleton<DefaultBatterTBL>.Inst.data.GetValue((int)type, type);
        }
    }
}
