/*
 * Scene controller for the official championship final screen. Enter activates its UI panel, fills
 * it, and wires the panel's button callbacks to popups and sub-scene changes here. Exit
 * deactivates the panel only if Enter managed to get it. Lineup edits made in the popup are sent
 * to the server as swap requests through the scene protocol. Back always leaves for the main menu.
 */
using UnityEngine;

using System;
using Championship;

#region Model - ChampionshipOfficialFinalScene
public class ChampionshipOfficialFinalScene : ChampionshipSubScene, IScene {
    public ChampionshipOfficialFinalScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }
    //----------------------------------------------------------------------------------------------------------Class
    #region Get/Set | 
    public ChampionshipOfficialFinalSceneUI subSceneUI { get; private set; }
    #endregion

    //----------------------------------------------------------------------------------------------------------Abstract

    #region  IScene Abstract | 
    // Scene 진입시
    public override void Enter() {
        // Base entry runs first, so that the scene, sceneUI and managers used by Initialize are in
        // place.
        base.Enter();

        Initialize();
    }
    // Scene 퇴장시
    public override void Exit() {
        // Deactivates only a panel that Enter obtained, and clears the reference before the base
        // exit runs.
        if (subSceneUI != null) {
            sceneUI.InactiveSubSceneUI<ChampionshipOfficialFinalSceneUI>(ChampionshipSceneUI.UIType.OfficialFinal);
            subSceneUI = null;
        }

        base.Exit();
    }
    // Back
    public override bool Back() {
        // Always reports the back press as handled, after starting the main menu load.
        AppScene.Load(SceneType.MainMenuScene, true);
        return true;
    }
    public override void Adjust() { base.Adjust(); }
    #endregion


    //----------------------------------------------------------------------------------------------------------Internal
    #region  - Event Control | 
    public virtual bool OnBack() {
        // Forwards to the scene manager and returns its answer unchanged.
        if(sceneMgr.OnBack()) {
            return true;
        }
        return false;
    }

    public virtual bool OnMove(int subScene, int subTab) {
        // Sub-scene moves are never handled here.
        return false;
    }
    #endregion

    #region  - Internal Methods | 
    bool Initialize() {

        // The panel is filled before its callbacks are set. If activation returns null, no
        // callbacks are wired, but the top bar is still shown.
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialFinalSceneUI>(ChampionshipSceneUI.UIType.OfficialFinal, true);
        if (subSceneUI != null) {
            subSceneUI.Apply();
            subSceneUI.onOpenHelpPopup = OnOpenHelpPopup;
            subSceneUI.onOpenLineupChangePopup = OnOpenLineupChangePopup;
            subSceneUI.onOpenRewardInfoPopup = OnOpenRewardInfoPopup;
            subSceneUI.onOpenGameListPopup = OnOpenGameListPopup;
            subSceneUI.onOpenSchdulePopup = OnOpenSchedulePopup;
            subSceneUI.onReady = OnReady;
        }

        // The top bar's back button goes through Back, so it also returns to the main menu.
        MainTopUI.Active(951016, OnBackInScene, null);

        return true;
    }

    void OnBackInScene() {
        Back();
    }
    void OnReady() {
        // Ready moves to the custom match start sub-scene.
        scene.ChangeSubScene(Type.CustomMatchStart, true);
    }
    void OnOpenLineupChangePopup() {
        ChampionshipManager champMgr = Singleton<ChampionshipManager>.Inst;

        // The shared static setup object is reset before each fill, so that values from a previous
        // opening are not reused.
        ChampionshipCustomLineupBoxUI.SetInfo setInfo = ChampionshipCustomLineupBoxUI.setInfo;
        setInfo.Reset();

        setInfo.modeType = Championship.ModeType.MyClub;
        setInfo.activePage = ChampionshipCustomLineupBoxUI.Page.Management;
        // The team ID is derived from the custom-mode team's group ID, and the roster is passed
        // directly from the team info.
        setInfo.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(champMgr.customMode.teamInfo.teamGroupTID);
        setInfo.teamRoster = champMgr.customMode.teamInfo.teamRoster;
        setInfo.isManageView = false;   // 라인업만 수정한다.
        setInfo.isSecondView = true;
        setInfo.isManageStorageTab = false;
        setInfo.isManageInvenTab = false;
        setInfo.isUserTeam = false;
        setInfo.isSeconds = false;
        setInfo.onSwapPlayer = OnSwapPlayer;
        setInfo.onSwapPosition = OnSwapPosition;
        setInfo.isDetailBoxTab = false;
        setInfo.isMyPlayer = false;

        ChampionshipCustomLineupBoxUI boxUI = ChampionshipCustomLineupBoxUI.Open(setInfo);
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

    void OnOpenHelpPopup() {
        ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();
        setInfo.startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule;
        ChampionshipOfficialHelpBoxUI.Open(setInfo);
    }

    void OnOpenRewardInfoPopup() {
        ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();
        ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
    }

    void OnOpenGameListPopup() {
        ChampionshipOfficialGameListBoxUI.SetInfo setInfo = new ChampionshipOfficialGameListBoxUI.SetInfo();
        ChampionshipOfficialGameListBoxUI.Open(setInfo);
    }

    void OnOpenSchedulePopup() {
        ChampionshipCustomScheduleBoxUI.SetInfo setInfo = new ChampionshipCustomScheduleBoxUI.SetInfo();
        // Leaves the lineup action empty, while the reward and rule actions reopen this scene's
        // own popups.
        setInfo.onLineupView = null;
        setInfo.onRewardView = OnOpenRewardInfoPopup;
        setInfo.onRuleView = OnOpenHelpPopup;
        ChampionshipCustomScheduleBoxUI.Open(setInfo);
    }
    #endregion
}
#endregion
