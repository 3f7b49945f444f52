namespace Lineup
{
	/// <summary>
	/// 다른 유저의 마이클럽 라인업 보기 (MyClubLineupViewBoxUI) 에 넘기는 정보.
	/// </summary>
	public class VersusViewSetInfo
	{
		/// <summary>
		/// 라인업 관리 부분 정보.
		/// </summary>
		public class ManageInfo
		{
			public int		teamTID;			//!< 팀 TID.
			public Roster	teamRoster;			//!< 팀 로스터.
			public bool		isMyPlayer;			//!< 내 선수 여부.
			public bool		isDetailBoxTab;		//!< 상세 박스 탭 표시.

			public void Reset()
			{
				teamTID = 0;
				teamRoster = null;
				isMyPlayer = false;
				isDetailBoxTab = false;
			}
		}

		public User.Account	account;			//!< 유저 계정.
		public ManageInfo	manageInfo = new ManageInfo();
		public int			userEmblemTID;
		public int			headCoachTID;
		public int			uniformTID;
		public int			uniformEffTID;
		public int			patchTID;
		public int			patchEffTID;
		public float[]		actionRec;			//!< 액션 대전 전적 (MyClubVersusRec 순서).
		public float[]		highlightRec;		//!< 하이라이트 대전 전적 (MyClubVersusRec 순서).

		public void Reset()
		{
			account = null;
			manageInfo.Reset();
			userEmblemTID = 0;
			headCoachTID = 0;
			uniformTID = 0;
			uniformEffTID = 0;
			patchTID = 0;
			patchEffTID = 0;
			if (actionRec != null) System.Array.Clear(actionRec, 0, actionRec.Length);
			if (highlightRec != null) System.Array.Clear(highlightRec, 0, highlightRec.Length);
		}
	}
}
