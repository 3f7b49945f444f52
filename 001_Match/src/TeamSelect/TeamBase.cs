namespace TeamSelect
{
	// 팀 선택 목록의 팀 하나
	public class TeamBase
	{
		public int teamTID;			//!< 팀 TID
		public int teamGroupTID;	//!< 팀 그룹 TID
	}
}
