/*
 * League sub scene that loads league data one step at a time. Initialize shows the Load sub UI,
 * then either sends the league end request or sets the manager's load state and calls OnLoad.
 * OnLoad looks at leagueMgr.loadState and sends one request or finishes. NextLoad continues the
 * chain, either at once or, for a newly created league, after a one-second ExpireTimer that
 * Execute checks each frame. In the Complete state, LoadComplete marks the load done and switches
 * to the Lobby sub scene.
 */
using UnityEngine;

public class LeagueLoadScene : LeagueSubScene
{
    //---------------------------------------------------------------
    bool isTimerActive;
    /// <summary>
    /// Set in Initialize only when the Load sub UI was activated; it stays false otherwise.
    /// </summary>
    bool isUseTimer;
    ExpireTimer exTimer = default(ExpireTimer);

    //---------------------------------------------------------------
    public LeagueLoadSceneUI subSceneUI { get; private set; }
	
    //---------------------------------------------------------------    
    public LeagueLoadScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
        : base(root, type, bRootScene, bBackScene)
    {
    }

    public override void Enter()
    {
        base.Enter();

        Initialize();
    }

    public override void Execute()
    {
        base.Execute();

        // isTimerActive is cleared before OnLoad, so an expired timer fires one step only.
        if (isTimerActive && exTimer.isExpire)
        {
            isTimerActive = false;
            OnLoad();
        }
    }

    public override void Exit()
    {
        if (null != subSceneUI) subSceneUI = null;
        if (null != sceneUI)
            sceneUI.InactiveSubSceneUI<LeagueLoadSceneUI>(LeagueSceneUI.UIType.Load);

        base.Exit();
    }

    /// <summary>
    /// Back does nothing and reports true.
    /// </summary>
    public override bool Back()
    {
        return true;
    }

    //----------------------------------------------------------------
    bool Initialize()
    {
        // Gets null when the root scene has no UI.
        subSceneUI = ( null != sceneUI ? sceneUI.ActiveSubSceneUI<LeagueLoadSceneUI>(LeagueSceneUI.UIType.Load, true) : null );
        if (null != subSceneUI)
        {
            isUseTimer = (leagueMgr.createState == League.CreateState.NowCreate);
        }

        MainTopUI.Hide();

        League.LoadState lState = leagueMgr.loadState;
        // The Ending state sends only the end request; no load step runs.
        if (lState == League.LoadState.Ending)
        {
            sceneProtocol.OnSend_R_LEAGUE_END();
        }
        else
        {
            // Once the league has loaded before, the state jumps straight to Complete and OnLoad
            // goes to LoadComplete.
            if (leagueMgr.isLoadComplete) lState = League.LoadState.Complete;
            leagueMgr.OnLoadState(lState);

            OnLoad();
        }

        return true;
    }

    // 로드 시작.
    public void OnLoad()
    {
        League.LoadState lState = leagueMgr.loadState;

        subSceneUI.Refresh();

        switch (lState)
        {
            // States not listed send nothing and end the chain.
            case League.LoadState.BaseInfo: LoadBaseInfo(); break;
            case League.LoadState.TeamInfo: LoadTeamInfo(); break;
            case League.LoadState.Record: LoadRecordInfo(); break;
            case League.LoadState.Schedule: LoadSchedule(); break;
            case League.LoadState.Complete: LoadComplete(); break;
        }
    }

    // 다음 로드.
    public void NextLoad()
    {
        if (isUseTimer)
        {
            isTimerActive = true;
            // Delays the next step by one second; Execute calls OnLoad when the timer expires.
            exTimer.Active(1f);
        }
        else
        {
            OnLoad();
        }
    }

    // basic info.
    void LoadBaseInfo()
    {
        sceneProtocol.OnSend_R_LEAGUE_INFO();
    }

    // team info.
    void LoadTeamInfo()
    {
        sceneProtocol.OnSend_R_LEAGUE_INFO_TEAM();
    }

    // record info.
    void LoadRecordInfo()
    {
        sceneProtocol.OnSend_R_LEAGUE_INFO_RECORD();
    }

    // schedule.
    void LoadSchedule()
    {
        switch(leagueMgr.scheduleMgr.seriesType)
        {
            // Pennant states need no request. The state is set to Complete after the next round is
            // set up, and NextLoad then reaches LoadComplete.
            case LeagueSeason.SeriesType.PennantRace:
            case LeagueSeason.SeriesType.PennantResult:
                scene.OnNextRound(false, true, false);

                leagueMgr.OnLoadState(League.LoadState.Complete);
                NextLoad();
                break;

            case LeagueSeason.SeriesType.PostSeason_C:
            case LeagueSeason.SeriesType.PostSeason_B:
            case LeagueSeason.SeriesType.PostSeason_A:
            case LeagueSeason.SeriesType.PostSeason_S:
            case LeagueSeason.SeriesType.SeriesResult:
                // Postseason states send a request and do not call NextLoad here.
                sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_INFO();
                break;

            case LeagueSeason.SeriesType.SeasonEnd:
            default:
                Debug.LogErrorFormat("!!!--ERROR--!!! : {0}", scheduleMgr.seriesType);
                // An unexpected series type is logged, and Debug.Break pauses the editor.
                Debug.Break();
                break;                
        }
    }

    // 시즌 표시가 완료.
    void LoadComplete()
    {
        // Marks the load done, so a later Initialize skips straight to Complete.
        leagueMgr.SetLoadComplete(true);
        scene.ChangeSubScene(LeagueSubScene.Type.Lobby, false);        
    }

    //----------------------------------------------------------------
}
