// 리그 홈런더비 정의 TBL : key(LeagueHomerunDefine), value
public class LeagueHomerunDefineTBL : Singleton<LeagueHomerunDefineTBL>, ITable
{
	/// <summary>
	/// Values are parsed with int.Parse, so every value cell in the table must be an integer.
	/// </summary>
	private DefineValueList<int> values = new DefineValueList<int>("LeagueHomerunDefineTBL", "define", true, int.Parse);

	public override string ToString()
	{
		return values.ToString();
	}

	public bool Initialize()
	{
		return values.Load("TBL", "LeagueHomerunDefine");
	}

	public void Destroy()
	{
		values.Clear();
	}

	public static int GetData(LeagueHomerunDefine type)
	{
		// The enum's numeric value is the key, so PitcherUID looks up key 1.
		return Inst.values.GetValue((int)type, type);
	}
}
