using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 유저 정보 창 : 보고 있는 유저의 정보 (계정, 마이클럽, 리그, 퀵매치, 챌린지) 를 담음.
/// 플레이보드 UI 들이 GetSetInfo 로 읽고, 프로토콜이 ref 로 채움.
/// 상단 바에서 열면 내 정보 (이름, 엠블럼, 스킨, 업적, 챌린지 순위) 를 보여주고, 이름 변경 / 엠블럼, 스킨 장착 / 모드별 플레이 패턴을 요청함. 숙련 박스를 엶.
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
		public User.Record[]		playPattern		= new User.Record[] { new User.Record(), new User.Record(), new User.Record() };	//!< 보고 있는 모드의 플레이 패턴 (퀵매치 : vs 컴퓨터, 랜덤, 친구).
		public int					playPatternCount;							//!< 보고 있는 모드의 기록 수 (0 : 요청 안함).
	}

	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI				= null;		//!< ui 프레임.
	[SerializeField] private Text			text_AccountName	= null;		//!< 닉네임.
	[SerializeField] private Text			text_AccountExp		= null;		//!< 계정 경험치.
	[SerializeField] private Text			text_Emblem			= null;		//!< 엠블럼.
	[SerializeField] private Text			text_Skin			= null;		//!< 스킨.
	[SerializeField] private Text			text_Achievement	= null;		//!< 완료한 업적 수.
	[SerializeField] private Text			text_Challenge		= null;		//!< 챌린지 주간 순위.
	[SerializeField] private Text			text_PlayPattern	= null;		//!< 플레이 패턴 (투수, 타자 기록).
	#endregion Serialize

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

	#region UI
	/// <summary>
	/// 내 정보 창 열기 : 가진 정보를 바로 보여주고, 게임 정보를 요청함.
	/// </summary>
	public static UserInfoBoxUI Open()
	{
		SetInfo info = GetSetInfo();
		info.isMine = true;
		info.account.accountID = UserInfo.Inst.accountID;
		info.playPatternCount = 0;

		var ret = MainUI.ActiveUI<UserInfoBoxUI>(UI.UserInfoBoxUI, new UIResc("In_Common", "BoxUI", "UserInfoBoxUI"), 920, true);
		if (null != ret)
		{
			ret.Apply();
			GProtocol.OnSend_R_ACCOUNT_GAMEINFO(info.account.accountID);
		}

		return ret;
	}

	/// <summary>
	/// 열려 있으면 다시 보여줌.
	/// </summary>
	public static void Refresh()
	{
		var ui = MainUI.GetUI<UserInfoBoxUI>(UI.UserInfoBoxUI);
		if (null != ui && ui.isActive)
			ui.Apply();
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 정보 표시 : 내 정보면 이름, 엠블럼, 스킨은 지금 내 것.
	/// </summary>
	public void Apply()
	{
		SetInfo info = GetSetInfo();
		UserInfo me = UserInfo.Inst;

		UIUtil.SetText(text_AccountName, info.isMine ? me.accountName : info.account.accountName);
		UIUtil.SetText(text_AccountExp, info.account.accountExp.ToString());
		UIUtil.SetText(text_Emblem, (info.isMine ? me.emblemTID : info.account.emblemTID).ToString());
		UIUtil.SetText(text_Skin, (info.isMine ? me.accountSkinTID : info.account.skinTID).ToString());
		UIUtil.SetText(text_Achievement, info.account.achievementCompleteCount.ToString());
		UIUtil.SetText(text_Challenge, info.challenge.weeklyRank.ToString());

		System.Text.StringBuilder pattern = new System.Text.StringBuilder();
		for (int i = 0; i < info.playPatternCount; ++i)
			pattern.AppendFormat("P {0}\nB {1}\n", string.Join(",", info.playPattern[i].pitcherRecord), string.Join(",", info.playPattern[i].batterRecord));
		UIUtil.SetText(text_PlayPattern, pattern.ToString());
	}

	#region Event
	/// <summary>
	/// (이벤트) 이름 변경 버튼 클릭됨.
	/// </summary>
	public void OnClickNameChange()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		UserNameChangeBoxUI.Open();
	}

	/// <summary>
	/// (이벤트) 엠블럼 버튼 클릭됨 : 가진 엠블럼 중 다음 것을 장착함.
	/// </summary>
	public void OnClickEmblem()
	{
		User.EmblemManager mgr = UserInfo.Inst.emblemMgr;
		int next = Next(mgr.GetCurrentTID(), mgr.count, i => mgr.Get(i).TID);
		if (next != mgr.GetCurrentTID())
			GProtocol.OnSend_R_ACCOUNT_EQUIP_EMBLEM(next);
	}

	/// <summary>
	/// (이벤트) 스킨 버튼 클릭됨 : 가진 스킨 중 다음 것을 장착함.
	/// </summary>
	public void OnClickSkin()
	{
		User.SkinManager mgr = UserInfo.Inst.skinMgr;
		int next = Next(mgr.GetCurrentTID(), mgr.count, i => mgr.Get(i).TID);
		if (next != mgr.GetCurrentTID())
			GProtocol.OnSend_R_ACCOUNT_EQUIP_SKIN(next);
	}

	/// <summary>
	/// (이벤트) 모드별 플레이 패턴 버튼 클릭됨.
	/// </summary>
	public void OnClickPlayPatternLeague()		{ GProtocol.OnSend_R_ACCOUNT_PLAYPATTERN_LEAGUE(GetSetInfo().account.accountID); }
	public void OnClickPlayPatternMyClub()		{ GProtocol.OnSend_R_ACCOUNT_PLAYPATTERN_MYCLUB(GetSetInfo().account.accountID); }
	public void OnClickPlayPatternQuickMatch()	{ GProtocol.OnSend_R_ACCOUNT_PLAYPATTERN_QUICKMATCH(GetSetInfo().account.accountID); }

	/// <summary>
	/// (이벤트) 숙련 버튼 클릭됨.
	/// </summary>
	public void OnClickMastery()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		MasteryEffectBoxUI.Open();
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
	#endregion Event

	//-- the TID after the current one in a held list (the first when the current one is not held)
	private static int Next(int current, int count, System.Func<int, int> tidAt)
	{
		for (int i = 0; i < count; ++i)
		{
			if (tidAt(i) == current)
				return tidAt((i + 1) % count);
		}
		return (0 < count) ? tidAt(0) : current;
	}

	#region Protocol
	/// <summary>
	/// 계정 정보 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 정보를 채우고 창을 다시 그림.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		SetInfo info = GetSetInfo();
		bool isCreate = false;
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO:
			result = GProtocol.OnRecv_A_ACCOUNT_GAMEINFO(reader, ref info.account, ref info.versus, ref info.challenge);
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_EQUIP_EMBLEM:
			result = GProtocol.OnRecv_A_ACCOUNT_EQUIP_EMBLEM(reader);
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_EQUIP_SKIN:
			result = GProtocol.OnRecv_A_ACCOUNT_EQUIP_SKIN(reader);
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_LEAGUE:
			info.playPatternCount = 1;
			info.playPattern[0] = new User.Record();
			result = GProtocol.OnRecv_A_ACCOUNT_PLAYPATTERN_LEAGUE(reader, ref isCreate, ref info.playPattern[0]);
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_MYCLUB:
			info.playPatternCount = 1;
			info.playPattern[0] = new User.Record();
			result = GProtocol.OnRecv_A_ACCOUNT_PLAYPATTERN_MYCLUB(reader, ref isCreate, ref info.playPattern[0]);
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_QUICKMATCH:
			info.playPatternCount = info.playPattern.Length;
			for (int i = 0; i < info.playPattern.Length; ++i)
				info.playPattern[i] = new User.Record();
			result = GProtocol.OnRecv_A_ACCOUNT_PLAYPATTERN_QUICKMATCH(reader, ref info.playPattern);
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		Refresh();
	}
	#endregion Protocol
}
