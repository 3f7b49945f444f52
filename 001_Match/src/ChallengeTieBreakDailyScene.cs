/***************************************
** 팀대항 챌린지 - 퐁당퐁당 일일도전 Scene : 내 팀 (마이클럽 / 추천팀), 상대 난이도를 골라 경기를 시작한다
****************************************/

public class ChallengeTieBreakDailyScene : ChallengeSubScene, IScene
{
	public ChallengeTieBreakDailyScene(ChallengeScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	#region 프로퍼티
	public ChallengeTieBreakCommonUI subSceneUI { get; private set; }

	public ChallengeManager challengeMgr
	{
		get { return Singleton<ChallengeManager>.Inst; }
	}

	public Challenge.TieBreak.Daily dailyMgr
	{
		get { return challengeMgr.tieBreakMgr.daily; }
	}
	#endregion

	#region 이벤트
	/// <summary>
	/// Clears the team choice, activates the shared panel hidden with every event wired, and asks
	/// the server for the daily lobby. Apply later shows the panel with the daily mode and
	/// difficulties.
	/// </summary>
	public override void Enter()
	{
		base.Enter();

		// 하단 메인 메뉴
		MainTopUI.Active(960041);

		// 팀 구성 리셋
		dailyMgr.ClearTeam();

		subSceneUI = sceneUI.ActiveSubSceneUI<ChallengeTieBreakCommonUI>(ChallengeSceneUI.UIType.TieBreakDailySceneUI);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onClickMyClub = OnClickMyClub;
			subSceneUI.onClickRecommendTab = OnClickRecommendTab;
			subSceneUI.onClickRecommend = OnClickRecommend;
			subSceneUI.onClickLineupMyTeam = OnClickLineupMyTeam;
			subSceneUI.onClickDifficult = OnClickDifficult;
			subSceneUI.onClickLineupOpponentTeam = OnClickLineupOpponentTeam;
			subSceneUI.onClickStart = OnClickStart;
			subSceneUI.SetActive(false);

			// 일일 도전 정보를 갱신한다
			sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(challengeMgr.dailyList.activeContentTID);
		}
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			subSceneUI.Clear();
			subSceneUI = null;
		}
		// The panel is made inactive even when subSceneUI was never set.
		sceneUI.InactiveSubSceneUI<ChallengeTieBreakCommonUI>(ChallengeSceneUI.UIType.TieBreakDailySceneUI);

		base.Exit();
	}

	/// <summary>
	/// Back and OnBack both go to the lobby and report the back press as handled.
	/// </summary>
	public override bool Back()
	{
		scene.ChangeSubScene(Type.Lobby);
		return true;
	}

	public bool OnBack()
	{
		return Back();
	}

	public bool OnMove(int subScene, int subTab = 0)
	{
		return false;
	}
	#endregion

	#region 함수
	// 로비 입장 결과
	public void Apply()
	{
		if (null != subSceneUI)
		{
			subSceneUI.SetActive(true);
			subSceneUI.Apply(dailyMgr.mode, dailyMgr.curDifficult, dailyMgr.difficults);
		}
	}

	// 인게임 시작 결과
	public void OnMatchStart()
	{
		// Uses the team state chosen through the panel, whose start button is enabled only when
		// both rosters are present. My side sends its main roster players under my account. The
		// opponent is a computer team with account 0 and all of its roster players. The last
		// argument is true only for a MyClub team.
		Challenge.Utility.OnStartGame(Match.GameSubMode.Challenge_Daily_ExInning, Match.PlayModuleType.SingleDailyExInning, PlayRuleType.TieBreaking,
			new Challenge.Utility.BaseUserTeamProperty(Singleton<UserInfo>.Inst.accountID, Singleton<UserInfo>.Inst.accountName, dailyMgr.myTeamTID, Singleton<UserInfo>.Inst.emblemTID),
			dailyMgr.myRoster.GetMainRosterPlayers(),
			new Challenge.Utility.BaseUserTeamProperty(0, "COM", dailyMgr.opponentTeamTID, 0),
			dailyMgr.opponenetRoster.GetPlayers(),
			Challenge.TieBreak.TeamType.MyClub == dailyMgr.teamType);
	}
	#endregion

	#region UI 이벤트
	/// <summary>
	/// The mode and type arguments are unused. dailyMgr decides the team, and the panel is
	/// refreshed from it.
	/// </summary>
	void OnClickMyClub(Challenge.Mode mode, Challenge.TieBreak.TeamType type)
	{
		dailyMgr.SetMyClubTeam();
		subSceneUI.Refresh_MyTeam(dailyMgr.teamType, dailyMgr.myRoster, dailyMgr.myTeamTID, dailyMgr.myTeamOverall);
	}

	void OnClickRecommendTab()
	{
		// A stored lineup TID below 1 is passed on as -1.
		dailyMgr.SetRecommendTeam(dailyMgr.myLineupTID < 1 ? -1 : dailyMgr.myLineupTID);
		subSceneUI.Refresh_MyTeam(dailyMgr.teamType, dailyMgr.myRoster, dailyMgr.myTeamTID, dailyMgr.myTeamOverall);
	}

	void OnClickRecommend(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int lineupTID)
	{
		dailyMgr.SetRecommendTeam(lineupTID);
		subSceneUI.Refresh_MyTeam(dailyMgr.teamType, dailyMgr.myRoster, dailyMgr.myTeamTID, dailyMgr.myTeamOverall);
	}

	void OnClickLineupMyTeam(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int teamTID)
	{
		OnLineupBox(dailyMgr.myRoster, dailyMgr.myTeamTID);
	}

	/// <summary>
	/// curDifficult is stored before the opponent is set, and the panel is refreshed from dailyMgr
	/// rather than from the clicked value.
	/// </summary>
	void OnClickDifficult(Challenge.Mode mode, int difficult)
	{
		dailyMgr.curDifficult = difficult;
		dailyMgr.SetOpponenetTeam(difficult);
		subSceneUI.Refresh_Opponent(dailyMgr.curDifficult, dailyMgr.opponenetRoster, dailyMgr.opponentTeamTID);
	}

	/// <summary>
	/// Like the my-team view, this ignores its arguments and reads the roster and TID from
	/// dailyMgr.
	/// </summary>
	void OnClickLineupOpponentTeam(Challenge.Mode mode, int selDfficult, int teamTID)
	{
		OnLineupBox(dailyMgr.opponenetRoster, dailyMgr.opponentTeamTID);
	}

	/// <summary>
	/// Only sends the start request with the active daily content TID; the game itself is started
	/// by OnMatchStart.
	/// </summary>
	void OnClickStart()
	{
		sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(challengeMgr.dailyList.activeContentTID);
	}

	/// <summary>
	/// Resets the shared LineupBoxUI.setInfo before filling it, so options from an earlier opening
	/// do not carry over. It then opens the management page on its detail tab for the given roster.
	/// </summary>
	void OnLineupBox(Roster roster, int teamTID)
	{
		LineupBoxUI.SetInfo setInfo = LineupBoxUI.setInfo;
		setInfo.Reset();
		{
			setInfo.activePage = LineupBoxUI.Page.Management;

			setInfo.teamTID = teamTID;
			setInfo.teamRoster = roster;
			setInfo.isManageView = false;
			setInfo.isSeconds = false;
			setInfo.isManageStorageTab = false;
			setInfo.isManageInvenTab = false;
			setInfo.isDetailBoxTab = true;
			setInfo.isMyPlayer = false;
		}
		LineupBoxUI.Open(setInfo);
	}
	#endregion
}
