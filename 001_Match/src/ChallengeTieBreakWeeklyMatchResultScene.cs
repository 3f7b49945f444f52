/***************************************
** 팀대항 챌린지 - 주간전 결과(본게임 종료 처리용 종료 씬) Scene 관련 처리
****************************************/


public class ChallengeTieBreakWeeklyMatchResultScene : ChallengeSubScene, IScene
{
	public ChallengeTieBreakWeeklyMatchResultScene(ChallengeScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
    {
	}

    #region 프로퍼티
    public ChallengeTieBreakWeeklyMatchResultSceneUI subSceneUI { get; private set; }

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

    /// <summary>
    /// Enter brings up the top menu, takes the result UI, links its OK callback to OnClickOk and
    /// keeps it hidden, then sends the game-end request; the UI is shown only when Apply runs.
    /// </summary>
    public override void Enter()
	{
		base.Enter ();
        			        
        // 하단 메인 메뉴
        MainTopUI.Active(960041);

        // Sub Scene
        subSceneUI = sceneUI.ActiveSubSceneUI<ChallengeTieBreakWeeklyMatchResultSceneUI>(ChallengeSceneUI.UIType.TieBreakWeeklyMatchResultSceneUI);
        if (null != subSceneUI)
        {
            subSceneUI.Init();
            subSceneUI.onClickOk = OnClickOk;
            // Keeps the result screen hidden until Apply, so it is never shown before being
            // filled.
            subSceneUI.SetActive(false);
        }

        // Sends the active weekly content tID together with the records built from the match data
        // manager.
        OnSendEnd();
    }

    public override void Exit()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Clear();
            subSceneUI = null;
            
            sceneUI.InactiveSubSceneUI<ChallengeTieBreakWeeklyMatchResultSceneUI>(ChallengeSceneUI.UIType.TieBreakWeeklyMatchResultSceneUI);
        }

        // 미션 가이드
        MissionGuideUI.Active();

        base.Exit();
    }

    /// <summary>
    /// 취소/Back
    /// </summary>
    public override bool Back()
    {
        // Returning false means Back does nothing here; in this class the scene is left through
        // OnClickOk.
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

    /// <summary>
    /// Shows the sub-scene UI and fills it; nothing happens if no UI was obtained in Enter.
    /// </summary>
    public void Apply()
    {
        if (null != subSceneUI)
        {
            subSceneUI.SetActive(true);
            subSceneUI.Apply();
        }
    }

    void OnSendEnd()
    {
        sceneProtocol.OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(challengeMgr.weeklyList.activeContent.tID, Challenge.Utility.GetMatchRecords(Singleton<ChallengeManager>.Inst.matchDataMgr));
    }
    #endregion

    #region UI 이벤트

    private void OnClickOk()
    {
        // Reached only on the UI's second OK press, after the reward page has been shown.
        scene.ChangeSubScene(Type.Lobby);
    }

    #endregion
}
