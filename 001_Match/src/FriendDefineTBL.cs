// 친구 설정값 TBL (key : FriendDefineData)
// Row: id(FriendDefineData),value
//==================================================================================================
public class FriendDefineTBL : Singleton<FriendDefineTBL>, ITable
{
	/// <summary>
	/// Values are parsed with int.Parse and the file has no version line; a repeated id throws
	/// while loading.
	/// </summary>
	private DefineValueList<int> values = new DefineValueList<int>("FriendDefineTBL", "type", false, int.Parse);

	public override string ToString()
	{
		return values.ToString();
	}

	public bool Initialize()
	{
		return values.Load("TBL", "FriendDefine");
	}

	public void Destroy()
	{
		values.Clear();
	}

	/// <summary>
	/// An id missing from the table logs an error and returns 0.
	/// </summary>
	public static int GetData(FriendDefineData type)
	{
		return Inst.values.GetValue((int)type, type);
	}
}
