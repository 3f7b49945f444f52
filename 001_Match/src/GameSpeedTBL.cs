namespace Match
{
    //-- Desc : the time scale of the match per play module (versus, auto play, manual play) and phase.
    //          One value per GameSpeedType: rows "id,value", id = the enum's numeric value; every id must be present once.
    public class GameSpeedTBL : Singleton<GameSpeedTBL>, ITable
    {
        EnumValueList data = new EnumValueList("GameSpeedTBL", (int)GameSpeedType.Max);

        public override string ToString()
        {
            return data.ToString();
        }

        public bool Initialize()
        {
            return data.Load("TBL", "GameSpeed");
        }

        public void Destroy()
        {
            data.Clear();
        }

        public static float GetData(GameSpeedType type)
        {
            return Singleton<GameSpeedTBL>.Inst.data.GetValue((int)type, type);
        }
    }
}
