// 공통 기본값 TBL (key : DefaultCommonData)
// Row: id(DefaultCommonData),value
//==================================================================================================
public class DefaultCommonTBL : Singleton<DefaultCommonTBL>, ITable
{
	/// <summary>
	/// Holds float values keyed by DefaultCommonData, each one parsed from its row with
	/// float.Parse.
	/// </summary>
	private DefineValueList<float> values = new DefineValueList<float>("DefaultCommonTBL", "type", false, float.Parse);

	public override string ToString()
	{
		return values.ToString();
	}

	public bool Initialize()
	{
		return values.Load("TBL", "DefaultCommon");
	}

	public void Destroy()
	{
		values.Clear();
	}

	public static float GetData(DefaultCommonData type)
	{
		// The enum is cast to its numeric value, which has to equal the id column of a loaded row.
		return Inst.values.GetValue((int)type, type);
	}
}
