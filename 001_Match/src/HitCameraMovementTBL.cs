//-- Desc : how the camera moves after a hit, lerped by the distance of the landing point.
//          One value per HitCameraMovementDataType: rows "id,value", id = the enum's numeric value; every id must be present once.
public class HitCameraMovementTBL : Singleton<HitCameraMovementTBL>, ITable
{
    EnumValueList data = new EnumValueList("HitCameraMovementTBL", (int)HitCameraMovementDataType.Max);

    public override string ToString()
    {
        return data.ToString();
    }

    public bool Initialize()
    {
        return data.Load("TBL", "HitCameraMovement");
    }

    public void Destroy()
    {
        data.Clear();
    }

    public static float GetData(HitCameraMovementDataType type)
    {
        return Singleton<HitCameraMovementTBL>.Inst.data.GetValue((int)type, type);
    }
}
