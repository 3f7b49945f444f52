/***************************************
** 팀대항 챌린지 - 일일도전 결과(본게임 종료 처리용 종료 씬) : 기록을 보내고, 결과와 받은 보상을 보인 뒤 로비로
****************************************/

public class ChallengeTieBreakDailyMatchResultScene : ChallengeSubScene, IScene
{
	public ChallengeTieBreakDailyMatchResultScene(ChallengeScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
	{
	}

	#region 프로퍼티
	public ChallengeTieBreakDailyMatchResultSceneUI subSceneUI { get; private set; }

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
	/// Activates the result UI but keeps it hidden, wires OK, then sends the match end. The UI
	/// stays hidden until Apply shows it and fills it with the daily match reward.
	/// </summary>
	public override void Enter()
	{
		base.Enter();

		// 하단 메인 메뉴
		MainTopUI.Active(960041);

		// Sub Scene
		subSceneUI = sceneUI.ActiveSubSceneUI<ChallengeTieBreakDailyMatchResultSceneUI>(ChallengeSceneUI.UIType.TieBreakDailyMatchResultSceneUI);
		if (null != subSceneUI)
		{
			subSceneUI.Init();
			subSceneUI.onClickOk = OnClickOk;
			subSceneUI.SetActive(false);
		}

		// The end request goes out only after the UI is wired. It carries the active daily content
		// TID and the records built from the match data.
		OnSendEnd();
	}

	public override void Exit()
	{
		if (null != subSceneUI)
		{
			subSceneUI.Clear();
			subSceneUI = null;

			sceneUI.InactiveSubSceneUI<ChallengeTieBreakDailyMatchResultSceneUI>(ChallengeSceneUI.UIType.TieBreakDailyMatchResultSceneUI);
		}

		// 미션 가이드
		MissionGuideUI.Active();

		base.Exit();
	}

	/// <summary>
	/// Back is refused here, as are OnBack and OnMove, so the only way out is the OK path to the
	/// lobby.
	/// </summary>
	public override bool Back()
	{
		return false;
	}

	public bool OnBack()
	{
		return false;
	}

	public bool OnMove(int subScene, int subTab = 0)
	{
		return false;
	}
	#endregion

	#region 함수
	// 종료 결과 : 경기 결과, 기록별 포인트와 보상을 보이고 확인하면 로비로
	public void Apply()
	{
		if (null != subSceneUI)
		{
			subSceneUI.SetActive(true);
			// Reads dailyMgr.matchReward as it stands at the moment Apply runs.
			subSceneUI.Apply(dailyMgr.matchReward);
		}
	}

	void OnSendEnd()
	{
		sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(challengeMgr.dailyList.activeContentTID, Challenge.Utility.GetMatchRecords(challengeMgr.matchDataMgr));
	}
	#endregion

	#region UI 이벤트
	void OnClickOk()
	{
		// Reached only after the UI's second OK, once the reward step has been shown.
		scene.ChangeSubScene(Type.Lobby);
	}
	#endregion
}
