namespace Base
{
	/// <summary>
	/// 로컬 SQL 데이터베이스 매니저. (리그/매치 파일들이 static import 만 하고 멤버는 쓰지 않는다)
	/// </summary>
	public static class SQLManager
	{
	}
}
