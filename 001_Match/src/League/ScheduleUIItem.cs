namespace League
{
	/// <summary>
	/// 리그 일정 목록의 한 줄. (Box_League.cs 가 static import 만 한다)
	/// </summary>
	public class ScheduleUIItem : UIBase
	{
	}
}
