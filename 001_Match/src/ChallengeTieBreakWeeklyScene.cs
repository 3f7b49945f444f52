/*
 * Runs the weekly tie-break lobby sub-scene. Enter clears the team, takes the lobby UI hidden,
 * links its callbacks to handlers here, and requests lobby data from the server; Apply then shows
 * the UI with the weekly manager's mode, difficulty list and the content's expire timer. Each team
 * or difficulty handler first changes state in the weekly manager, then passes the resulting
 * roster, team TID and overall back to the UI through Refresh_MyClub or Refresh_Opponent. Start
 * sends a start request, and OnMatchStart launches the game from the weekly manager's two rosters.
 */
using UnityEngine;


public class ChallengeTieBreakWeeklyScene : ChallengeSubScene, IScene
{
 	public ChallengeTieBreakWeeklyScene(ChallengeScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
    {
	}

    #region 프로퍼티
    public ChallengeTieBreakWeeklySceneUI subSceneUI { get; private set; }

    public ChallengeManager challengeMgr
	{
		get{ return Singleton<ChallengeManager>.Inst; }
	}

	public Challenge.TieBreak tieBreakMgr
	{
		get { return challengeMgr.tieBreakMgr; }
	}

	public Challenge.TieBreak.Weekly weeklyMgr
	{
		get { return tieBreakMgr.weekly; }
	}

	#endregion

	#region 이벤트
	public override void Enter()
	{
		base.Enter ();

		// 하단 메인 메뉴
		MainTopUI.Active(960041);

		// 팀 구성 리셋
		weeklyMgr.ClearTeam();

		// Sub Scene
		subSceneUI = sceneUI.ActiveSubSceneUI<ChallengeTieBreakWeeklySceneUI>(ChallengeSceneUI.UIType.TieBreakWeeklySceneUI);
		if(null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onClickMyClub = OnClickMyClub;
			subSceneUI.onClickRecommendTab = OnClickRecommendTab;
			subSceneUI.onClickRecommend = OnClickRecommend;
			subSceneUI.onClickLineupMyTeam = OnClickLineupMyTeam;
			subSceneUI.onClickDifficult = OnClickDifficult;
			subSceneUI.onClickLineupOpponentTeam = OnClickLineupOpponentTeam;
			subSceneUI.onClickStart = OnClickStart;
            subSceneUI.onWeeklyExpire = OnWeeklyExpire;
            subSceneUI.onPlayCountExpire = OnPlayCountExpire;
			subSceneUI.onClickAddCount = OnClickAddCount;
			// Stays hidden until Apply has filled it.
			subSceneUI.SetActive(false);

			// 챌린지 정보를 갱신한다
			sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(challengeMgr.weeklyList.activeContent.tID);
		}
	}

	public override void Exit()
	{
		subSceneUI.Clear();
		subSceneUI = null;
		
		sceneUI.InactiveSubSceneUI<ChallengeTieBreakWeeklySceneUI>(ChallengeSceneUI.UIType.TieBreakWeeklySceneUI);

		base.Exit();
	}

	/// <summary>
	/// Navigation Bar 로 인한 Change시 무조건 호출 되어야 하는 함수
	/// </summary>
	public override bool Back()
	{
		// Returning true marks Back as handled after switching to the lobby.
		scene.ChangeSubScene(Type.Lobby);
		return true;
	}

	public bool OnBack()
	{
		scene.ChangeSubScene(Type.Lobby);
		return true;
	}

	public bool OnMove(int subScene, int subTab = 0)
	{
		return false;
	}
	#endregion
	#region 함수
	public void Apply()
	{
		if(null != subSceneUI)
		{
			subSceneUI.SetActive(true);
			subSceneUI.Apply(weeklyMgr.mode, weeklyMgr.curDifficult, weeklyMgr.difficults, challengeMgr.weeklyList.activeContent.schedule.expireTimer);
		}
	}

	/// <summary>
	/// Adjust refreshes only the play count and the start button.
	/// </summary>
	public override void Adjust()
	{
		Refresh_PlayCount();
	}

	public void Refresh_PlayCount()
	{
		if(null != subSceneUI)
			subSceneUI.Refresh_PlayCount();
		
	}
	#endregion
	#region UI 이벤트

	void OnClickMyClub(Challenge.Mode mode, Challenge.TieBreak.TeamType type)
	{
		weeklyMgr.SetMyClubTeam();
		subSceneUI.Refresh_MyClub(weeklyMgr.teamType, weeklyMgr.myRoster, weeklyMgr.myTeamTID, weeklyMgr.myTeamOverall);
	}

	void OnClickRecommendTab()
	{
		// A lineup TID below 1 counts as no saved lineup and is passed on as -1; for example,
		// myLineupTID 0 calls SetRecommendTeam(-1), while 12 calls SetRecommendTeam(12).
		if(weeklyMgr.myLineupTID < 1)
            weeklyMgr.SetRecommendTeam(-1);
		else
			weeklyMgr.SetRecommendTeam(weeklyMgr.myLineupTID);
		subSceneUI.Refresh_MyClub(weeklyMgr.teamType, weeklyMgr.myRoster, weeklyMgr.myTeamTID, weeklyMgr.myTeamOverall);
	}

	void OnClickRecommend(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int lineupTID)
	{
		// The team is changed in the manager first, so the refresh below shows the new roster.
		weeklyMgr.SetRecommendTeam(lineupTID);
		subSceneUI.Refresh_MyClub(weeklyMgr.teamType, weeklyMgr.myRoster, weeklyMgr.myTeamTID, weeklyMgr.myTeamOverall);
	}

	void OnClickLineupMyTeam(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int teamTID)
	{
		OnLineupBox(weeklyMgr.myRoster, weeklyMgr.myTeamTID);
	}

	void OnClickDifficult(Challenge.Mode mode, int difficult)
	{
		// The opponent is set for the chosen difficulty before the UI is refreshed with
		// curDifficult and the opponent roster.
		weeklyMgr.SetOpponenetTeam(difficult);
		subSceneUI.Refresh_Opponent(weeklyMgr.curDifficult, weeklyMgr.opponenetRoster, weeklyMgr.opponentTeamTID);
	}

	void OnClickLineupOpponentTeam(Challenge.Mode mode, int selDfficult, int teamTID)
	{
		OnLineupBox(weeklyMgr.opponenetRoster, weeklyMgr.opponentTeamTID);
	}

	void OnClickStart()
	{
		// Sends the active content tID, the selected difficulty and the opponent lineup TID.
		sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(
			challengeMgr.weeklyList.activeContent.tID,
			weeklyMgr.curDifficult,
			weeklyMgr.opponentLineupTID);

	}

	void OnWeeklyExpire()
	{
		scene.ChangeSubScene(Type.Lobby);
	}

	/// <summary>
	/// When the play-count timer runs out, the challenge lobby is requested again.
	/// </summary>
	void OnPlayCountExpire()
	{
		sceneProtocol.OnSend_R_CHALLENGE_LOBBY_ENTER();
	}

	void OnLineupBox(Roster roster, int teamTID)
    {
		// setInfo is one shared object, so Reset clears earlier settings before this view's flags
		// are set.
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

	public void OnMatchStart()
    {
        // The user side uses account ID, name and emblem with myTeamTID and the main roster
        // players, the opponent uses ID 0, name "COM" and emblem 0 with all opponent roster
        // players, and the last argument is true only for the MyClub team type.
        Challenge.Utility.OnStartGame(Match.GameSubMode.Challenge_Weekly_ExInning, Match.PlayModuleType.SingleDailyExInning, PlayRuleType.TieBreaking,
			 new Challenge.Utility.BaseUserTeamProperty(Singleton<UserInfo>.Inst.accountID, Singleton<UserInfo>.Inst.accountName, weeklyMgr.myTeamTID, Singleton<UserInfo>.Inst.emblemTID), 
            weeklyMgr.myRoster.GetMainRosterPlayers(), 
            new Challenge.Utility.BaseUserTeamProperty(0, "COM", weeklyMgr.opponentTeamTID, 0), 
            weeklyMgr.opponenetRoster.GetPlayers(),
			Challenge.TieBreak.TeamType.MyClub == weeklyMgr.teamType);
	}

	void OnClickAcc()
	{
		ChallengeAccAchieveBoxUI.Open();
	}

	void OnClickFame()
	{
		MessageBoxUI.Open(MsgType.Ok, "※개발 중입니다※", 0f);
	}

	void OnClickRanking()
	{
		sceneProtocol.OnSend_R_CHALLENGE_WEEKLY_USER_RANK(1);
	}

	void OnClickAddCount()
	{
		// Opens the buy popup, which calls OnBuyPlayTicket back.
		Challenge.Utility.OpenBuyWeeklyPlayCountPopup(OnBuyPlayTicket);
	}
	void OnBuyPlayTicket()
	{
		// Sends the purchase request for the active weekly content's TID.
		sceneProtocol.OnSend_R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(
			challengeMgr.weeklyList.activeContentTID);
	}

	#endregion
}
