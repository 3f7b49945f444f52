/// <summary>
/// 라인업 관리 UI.
/// </summary>
public class LineupManageUI : UIBase
{
	/// <summary>
	/// 라인업 관리 UI 에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public Roster	teamRoster;			//!< 팀 로스터.
		public bool		isViewMode;			//!< 보기만 (편집 불가).
		public int		teamTID;			//!< 팀 TID.
		public bool		isDetailBoxTab;		//!< 상세 박스 탭 표시.
		public int		starterPitcher;		//!< 선발 투수 (pitcherIndex).
	}
}
