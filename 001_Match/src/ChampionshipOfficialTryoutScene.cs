/// <summary>
/// Runs the official preliminary (tryout) sub-scene of the championship scene. Enter activates the
/// OfficialPreliminary sub-scene UI, fills it through Apply, and binds its four button callbacks to
/// handlers here. Exit deactivates that UI and drops the reference before calling the base. The
/// help and reward buttons open popups. The lineup button opens the custom lineup box, built from
/// the championship manager's customMode team, and sends swap requests through sceneProtocol. The
/// matching button switches to the CustomMatchStart sub-scene. Back, whether from the top bar or
/// from OnBackInScene, loads MainMenuScene.
/// </summary>
public class ChampionshipOfficialTryoutScene : ChampionshipSubScene, IScene
{
    public ChampionshipOfficialTryoutScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene) 
        : base(_scene, _type, bRootScene, bBackScene)
    {

    }

    /**************************************************
	 * Propertys
	 **************************************************/
    #region Property.

    public ChampionshipOfficialTryoutSceneUI subSceneUI { get; private set; }

    #endregion Property.

    /**************************************************
	 * Phase
	 **************************************************/
    #region Phase.

    public override void Enter()
    {
        base.Enter();

        // Initialize runs after base.Enter and uses sceneUI to activate this sub-scene's UI.
        Initialize();
    }

    public override void Exit()
    {
        // When activation returned null, deactivation is skipped. Clearing the reference stops a
        // second Exit from deactivating the UI again.
        if (null != subSceneUI)
        {
            sceneUI.InactiveSubSceneUI<ChampionshipOfficialTryoutSceneUI>(ChampionshipSceneUI.UIType.OfficialPreliminary);
            subSceneUI = null;
        }

        base.Exit();
    }

    public override bool Back()
    {
        // 월드챔피언십 메인(시즌 선택)으로 이동.
        AppScene.Load(SceneType.MainMenuScene, true);
        // Returning true reports the back request as handled once the scene load has been
        // requested.
        return true;
    }

    public override void Adjust()
    {
        base.Adjust();

    }

    public virtual bool OnBack()
    {
        // The back request goes to sceneMgr, and the result is true only when sceneMgr handled it.
        if (sceneMgr.OnBack())
            return true;

        return false;
    }

    public virtual bool OnMove(int subScene, int subTab)
    {
        // No sub-scene or tab move is handled here, so every request reports false.
        return false;
    }

    #endregion Phase.

    /**************************************************
	 * Local Method.
	 **************************************************/
    #region UI.
    bool Initialize()
    {
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialTryoutSceneUI>(ChampionshipSceneUI.UIType.OfficialPreliminary, true);
        // Callbacks are bound only when the UI was activated, but the top bar below is activated
        // either way.
        if (null != subSceneUI)
        {
            subSceneUI.Apply();
            subSceneUI.onOpenHelpPopup = OnOpenHelpPopup;
            subSceneUI.onOpenRewardConfirmPopup = OnOpenRewardConfirmPopup;
            subSceneUI.onMatching = OnMatching;
            subSceneUI.onOpenLineupChange = OnOpenLineupChange;
        }

        // The top bar's back action goes through OnBackInScene to Back.
        MainTopUI.Active(951015, OnBackInScene, null);

        return true;
    }

    void OnBackInScene()
    {
        Back();
    }

    // 도움말.
    void OnOpenHelpPopup()
    {
        ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo() 
        {
            startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule,
        };

        ChampionshipOfficialHelpBoxUI.Open(setInfo);
    }

    // 보상 확인 팝업 오픈.
    void OnOpenRewardConfirmPopup()
    {
        ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo()
        {
        };

        ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
    }
    
    // 라인업 팝업 수정.
    void OnOpenLineupChange()
    {
        ChampionshipManager championshipManager = Singleton<ChampionshipManager>.Inst;
        // setInfo is reached through the type, so it is one shared instance. Reset clears values
        // left by earlier openings before this caller's fields are filled in.
        ChampionshipCustomLineupBoxUI.SetInfo info = ChampionshipCustomLineupBoxUI.setInfo;
        info.Reset();
        info.modeType = Championship.ModeType.MyClub;
        info.activePage = ChampionshipCustomLineupBoxUI.Page.Management;
        // The lineup box needs a team TID, which is derived here from the custom mode team's group
        // TID.
        info.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(championshipManager.customMode.teamInfo.teamGroupTID);
        info.teamRoster = championshipManager.customMode.teamInfo.teamRoster;
        info.isManageView = false;
        info.isSecondView = true;
        info.isManageStorageTab = false;
        info.isManageInvenTab = false;
        info.isUserTeam = false;
        info.isSeconds = false;
        info.onSwapPlayer = OnSwapPlayer;
        info.onSwapPosition = OnSwapPosition;
        info.isDetailBoxTab = false;
        info.isMyPlayer = false;

        ChampionshipCustomLineupBoxUI lineupBoxUI = ChampionshipCustomLineupBoxUI.Open(info);
    }
    
    void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
        // Only the two UIDs are sent. The roster and roster-type arguments are not used.
        sceneProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
    }

    void OnSwapPosition(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
    {
        sceneProtocol.OnSend_R_MYCLUB_POSITION_SWAP(srcUID, dstUID);
    }

    // 매칭 시작.
    void OnMatching()
    {
        // Matching does not start here. It hands control to the CustomMatchStart sub-scene.
        scene.ChangeSubScene(ChampionshipSubScene.Type.CustomMatchStart, true);
    }

    #endregion UI.
}
