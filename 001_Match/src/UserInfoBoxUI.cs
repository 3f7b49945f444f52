using UnityEngine;

/// <summary>
/// 유저 정보 창 : 보고 있는 유저의 정보 (계정, 마이클럽, 리그, 퀵매치, 챌린지) 를 담음.
/// 플레이보드 UI 들이 GetSetInfo 로 읽고, 프로토콜이 ref 로 채움.
/// </summary>
public class UserInfoBoxUI : UIBase
{
	/// <summary>
	/// 유저 정보 창 설정.
	/// </summary>
	public class SetInfo
	{
		/// <summary>
		/// 계정 정보.
		/// </summary>
		public class Account
		{
			public int		accountID;					//!< 계정 ID.
			public int		division;					//!< 구분.
			public string	accountName = string.Empty;	//!< 계정 이름.
			public int		emblemTID;					//!< 엠블럼.
			public int		skinTID;					//!< 스킨.
			public long		accountExp;					//!< 계정 경험치.
			public int		achievementCompleteCount;	//!< 완료한 업적 수.
			public bool		isMyClubCreate;				//!< 마이클럽 생성 여부.
			public int		myClubOverall;				//!< 마이클럽 전투력.
		}

		/// <summary>
		/// 마이클럽 시즌 정보.
		/// </summary>
		public class Season
		{
			public int		seasonSeries;		//!< 시즌 회차.
			public int		seasonLevel;		//!< 시즌 등급.
			public int		roundNumber;		//!< 라운드.
			public int		rank;				//!< 순위.
			public bool		isPostSeason;		//!< 포스트시즌 여부.
			public int		win;				//!< 승.
			public int		draw;				//!< 무.
			public int		lose;				//!< 패.
		}

		/// <summary>
		/// 리그 정보.
		/// </summary>
		public class League
		{
			public int		leagueSeries;		//!< 리그 회차 (0 : 참여 안함).
			public int		teamTID;			//!< 팀.
			public int		overall;			//!< 전투력.
			public int		leagueLevel;		//!< 리그 등급.
			public int		rank;				//!< 순위.
			public bool		isPostSeason;		//!< 포스트시즌 여부.
			public int		win;				//!< 승.
			public int		draw;				//!< 무.
			public int		lose;				//!< 패.
			public int		famePoint;			//!< 명예 점수.
			public long		leagueMoney;		//!< 리그 머니.
		}

		/// <summary>
		/// 챌린지 정보.
		/// </summary>
		public class ChallengeInfo
		{
			public int							weeklyRank;			//!< 주간 순위.
			public Challenge.AchievementState	myAchievement;		//!< 내 달성.
			public Challenge.AchievementState	allUserAchievement;	//!< 전체 유저 달성.
		}

		public bool					isMine;										//!< 내 정보 여부.
		public Account				account			= new Account();
		public int					myClubTeamTID;								//!< 마이클럽 팀 (0 : 없음).
		public int					myClubTeamOverall;							//!< 마이클럽 전투력.
		public Season				season			= new Season();
		public MyClub.Versus		versus			= new MyClub.Versus();
		public League				league			= new League();
		public QuickMatch.Record[]	quickMatchWLD	= new QuickMatch.Record[] { new QuickMatch.Record(), new QuickMatch.Record(), new QuickMatch.Record() };	//!< vs 컴퓨터, 랜덤, 친구.
		public ChallengeInfo		challenge		= new ChallengeInfo();
	}

	private static SetInfo setInfo;

	/// <summary>
	/// 지금 보고 있는 유저 정보.
	/// </summary>
	public static SetInfo GetSetInfo()
	{
		if (null == setInfo)
		{
			setInfo = new SetInfo();
		}

		return setInfo;
	}
}
