// 마이클럽 공통 정의 TBL : key(MyClubCommonDefineData), value
public class MyClubCommonDefineTBL : Singleton<MyClubCommonDefineTBL>, ITable
{
	private DefineValueList<int> values = new DefineValueList<int>("MyClubCommonDefineTBL", "define", true, int.Parse);

	public override string ToString()
	{
		return values.ToString();
	}

	public bool Initialize()
	{
		return values.Load("TBL", "MyClubCommonDefine");
	}

	public void Destroy()
	{
		values.Clear();
	}

	/// <summary>
	/// The enum value is the table key. For example, VERSUS_PLACEMENT_MATCH_MAX_COUNT looks up key
	/// 3, and the type is passed along with it.
	/// </summary>
	public static int GetData(MyClubCommonDefineData type)
	{
		return Inst.values.GetValue((int)type, type);
	}
}
