// 퀵매치 공통 정의 TBL : key(QuickMatchCommonDefineData), value
public class QuickMatchCommonDefineTBL : Singleton<QuickMatchCommonDefineTBL>, ITable
{
	private DefineValueList<int> values = new DefineValueList<int>("QuickMatchCommonDefineTBL", "define", true, int.Parse);

	public override string ToString()
	{
		return values.ToString();
	}

	public bool Initialize()
	{
		return values.Load("TBL", "QuickMatchCommonDefine");
	}

	public void Destroy()
	{
		values.Clear();
	}

	public static int GetData(QuickMatchCommonDefineData type)
	{
		// Looks up a value by the enum's numeric value, so READY_TIME reads key 3; the enum value
		// itself is also passed to GetValue.
		return Inst.values.GetValue((int)type, type);
	}
}
