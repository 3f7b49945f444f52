//-- Desc : the ball physics constants (speed decrease, bounces, throw speed decrease).
//          One value per BallPhysicsConstantsType: rows "id,value", id = the enum's numeric value; every id must be present once.
public class BallPhysicsConstantsTBL : Singleton<BallPhysicsConstantsTBL>, ITable
{
    EnumValueList data = new EnumValueList("BallPhysicsConstantsTBL", (int)BallPhysicsConstantsType.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "BallPhysicsConstants");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(BallPhysicsConstantsType type)
    {
        return Singleton<BallPhysicsConstantsTBL>.Inst.data.GetValue((int)type, type);
    }
}
