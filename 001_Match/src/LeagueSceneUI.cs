/*
 * Drives the league start flow and its UI. LeagueSceneUI maps each UIType to a prefab name under
 * the League contents folder and activates or hides the sub-scene UI in the slot indexed by that
 * type. On Enter, LeagueStartScene activates the start UI, wires its callbacks, resets it to the
 * first page and applies it; each selection updates leagueMgr and then calls NextPage.
 * LeagueStartSceneUI steps through the level, team and sponser pages, and stepping past the last
 * one fires onLeagueStart, which sends the start request through the scene protocol.
 */
using UnityEngine;

//===============================================================================
public class LeagueSceneUI : UIManager
{
    public enum UIType
    {
        Load = 0,
        Start,
        Result,

        MatchMain,
        MatchQuick,
        MatchFinish,
        MatchResult,
        MatchSimulate,

        LineupManage,
        StorageManage,

        Lobby,
        Lobby_Club,
        Lobby_Player,
        Lobby_Staff,
        Lobby_Event,
        Lobby_Facility,

        Max,
    };

    //===========================================================================
    public override void Init()
    {
        // 16 equals the number of UIType entries before Max, so each type value from Load (0) to
        // Lobby_Facility (15) has its own index.
        NewBases(16);
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    //===========================================================================
    public T ActiveSubSceneUI<T>(UIType type, bool bActive = true) where T : UIBase
    {
        string name, path, contents;
        GetPath(type, out contents, out path, out name);

        // The type's integer value is the slot index, and the resource is built from the League
        // contents folder and the name from GetPath.
        var ui = base.Active<T>((int)type, new UIResc(contents, path, name), null, false, true);
        if (null != ui)
        {
            ui.SetActive(bActive);
        }
        return ui;
    }

    public void InactiveSubSceneUI<T>(UIType type) where T : UIBase
    {
        // Looks up the type's slot without creating anything; a null result is skipped.
        var ui = At<T>((int)type);
        if (null != ui)
        {
            ui.SetActive(false);
        }
    }

    //===========================================================================
    void GetPath(UIType _type, out string contents, out string path, out string name)
    {
        contents = "League";
        path = string.Empty;
        name = string.Empty;

        // Only Start, Load, the four match types, Result and Lobby get a prefab name; any other
        // type keeps an empty name and path.
        switch (_type)
        {
            case UIType.Start: name = "LeagueStartSceneUI"; break;
            case UIType.Load: name = "LeagueLoadSceneUI"; break;

            case UIType.MatchMain: name = "LeagueMatchMainSceneUI"; break;
            case UIType.MatchQuick: name = "LeagueMatchQuickSceneUI"; break;
            case UIType.MatchFinish: name = "LeagueMatchFinishSceneUI"; break;
            case UIType.MatchResult: name = "LeagueMatchResultSceneUI"; break;

            case UIType.Result: name = "LeagueResultSceneUI"; break;

            case UIType.Lobby: name = "LeagueLobbySceneUI"; break;
        }
    }
}
//===============================================================================
//===============================================================================
public class LeagueStartScene : LeagueSubScene
{
    public LeagueStartScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
        :base(root, type, bRootScene, bBackScene)
    { }

    public LeagueStartSceneUI subSceneUI { get; private set; }

    public override void Enter()
    {
        base.Enter();

        // The UI is fetched only when sceneUI exists. Callbacks are rewired on every Enter, and
        // calling Reset before Apply makes each entry open on SelectLevel.
        subSceneUI = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueStartSceneUI>(LeagueSceneUI.UIType.Start, true);
        if (null != subSceneUI)
        {
            subSceneUI.onSelectLeague = OnSelectLeague;
            subSceneUI.onSelectLevel = OnSelectLevel;
            subSceneUI.onSelectTeam = OnSelectTeam;
            subSceneUI.onSelectSponser = OnSelectSponser;
            subSceneUI.onViewLineupBox = OnViewLineupBox;
            subSceneUI.onLeagueStart = OnStartLeague;
            subSceneUI.Reset();
            subSceneUI.Apply();
        }

        MainTopUI.Active(940001, OnBack, null);
    }

    public override void Exit()
    {
        if (null != subSceneUI)
        {
            subSceneUI = null;
        }

        if (null != sceneUI)
        {
            sceneUI.InactiveSubSceneUI<LeagueStartSceneUI>(LeagueSceneUI.UIType.Start);
        }

        MainTopUI.Hide();

        // The start UI is hidden and the top bar cleared before base.Exit runs.
        base.Exit();
    }

    public override bool Back()
    {
        // Back is handled by stepping to the previous page. Only on the first page, or with no UI,
        // does it load the main menu, and it returns true in every case.
        var isHandle = (null != subSceneUI && subSceneUI.PrevPage());
        if (!isHandle)
        {
            AppScene.Load(SceneType.MainMenuScene, false);
        }
        return true;
    }

    public void Refresh()
    {
    }

    void OnBack()
    {
        Back();
    }

    void OnSelectLeague(League.LeagueType type)
    {
        leagueMgr.leagueInfo.SetLeagueType(type);

        if (null != subSceneUI)
            subSceneUI.NextPage();
    }

    void OnSelectLevel(int difficult)
    {
        // An id missing from the difficulty table returns without setting a level or advancing the
        // page.
        var data = LeagueSettingDifficultTBL.GetData(difficult);
        if (null == data)
            return;

        leagueMgr.leagueInfo.SetLeagueLevel(data.difficult);

        if (null != subSceneUI)
            subSceneUI.NextPage();
    }

    void OnSelectTeam(int teamTID)
    {
        // The team manager is cleared, so earlier team data is dropped before the new team is
        // built. Either build failure shows a message box and keeps the player on the team page.
        leagueMgr.teamMgr.Clear();
        leagueMgr.leagueInfo.SetLeagueTeam(teamTID);

        var buildTeam = League.Utility.BuildKBOLeagueTeam(teamTID, true);
        if (null == buildTeam)
        {
            MessageBoxUI.Open(MsgType.Ok, "라인업 구성 실패");
            return;
        }

        buildTeam.SetTeamRoster(League.Utility.BuildLeagueRoster(teamTID));

        var resultAI = League.Utility.BuildKBOLeagueAITeam(teamTID);
        if (!resultAI)
        {
            MessageBoxUI.Open(MsgType.Ok, "라인업 구성 실패");
            return;
        }

        if (null != subSceneUI)
            subSceneUI.NextPage();
    }

    void OnSelectSponser(int sponserTID)
    {
        if (null != subSceneUI)
            subSceneUI.NextPage();
    }

    void OnViewLineupBox()
    {
        LeagueOtherLineupBoxUI.Open(leagueMgr.userTeamTID);
    }

    void OnStartLeague()
    {
        var info = leagueMgr.leagueInfo;
        // Sends the values collected on the pages; the A_LEAGUE_START reply moves the scene to the
        // Load sub-scene.
        sceneProtocol.OnSend_R_LEAGUE_START(info.leagueType, info.leagueLevel, info.leagueTeamTID, leagueMgr.teamMgr);
    }
}
//===============================================================================
//===============================================================================
public class LeagueStartSceneUI : UIBase
{
    public enum Page
    {
        SelectLevel = 0,
        SelectTeam,
        SelectSponser,

        Max
    }

    [SerializeField] LeagueStartSelectLevelUI selectLevelUI = null;
    [SerializeField] LeagueStartSelectTeamUI selectTeamUI = null;
    [SerializeField] LeagueStartResultUI resultUI = null;
    [SerializeField] LeagueStartSponserUI sponserUI = null;

    /// <summary>
    /// Current page index; NextPage may leave it at Max after firing onLeagueStart.
    /// </summary>
    Page curPage;

    public System.Action<League.LeagueType> onSelectLeague; // 리그 선택 
    public System.Action<int> onSelectLevel; // 레벨 선택
    public System.Action<int> onSelectTeam; // 팀 선택
    public System.Action<int> onSelectSponser; // 스폰서(감독) 선택
    public System.Action onViewLineupBox; // 라인업 보기
    public System.Action onLeagueStart; // 리그 시작

    public override void Init()
    {
        base.Init();

        // Child pages report back through these handlers, which forward to the public actions set
        // by LeagueStartScene.
        if (null != selectLevelUI)
        {
            selectLevelUI.Init();
            selectLevelUI.onNextPage = OnSelectLevel;
            selectLevelUI.onPrevPage = OnReturnPage;
        }

        if (null != selectTeamUI)
        {
            selectTeamUI.Init();
            selectTeamUI.onSelectTeam = OnSelectTeam;
        }

        if (null != sponserUI)
        {
            sponserUI.Init();
            sponserUI.onSelectSponser = OnSelectSponser;
        }

        if (null != resultUI)
        {
            resultUI.Init();
            resultUI.onLeagueStart = OnStartLeague;
            resultUI.onOhterLineupView = OnViewLineupBox;
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    public void Apply()
    {
        ApplyPage(curPage);
    }

    public void Reset()
    {
        curPage = Page.SelectLevel;
    }

    void ApplyPage(Page curPage)
    {
        // Only one of the three page widgets is visible, and only that one is applied.
        selectLevelUI.SetActive(curPage == Page.SelectLevel);
        selectTeamUI.SetActive(curPage == Page.SelectTeam);
        sponserUI.SetActive(curPage == Page.SelectSponser);

        switch (curPage)
        {
            case Page.SelectLevel: selectLevelUI.Apply(); break;
            case Page.SelectTeam: selectTeamUI.Apply(); break;
            case Page.SelectSponser: sponserUI.Apply(); break;
        }
    }

    public void NextPage()
    {
        // Page values run consecutively from 0, so from SelectSponser (2) the step reaches Max
        // (3), and the league start callback fires instead of a page being applied.
        curPage += 1;
        if (Page.Max == curPage)
        {
            if (null != onLeagueStart)
                onLeagueStart();
        }
        else
            Apply();
    }

    public bool PrevPage()
    {
        // Returning false on the first page lets LeagueStartScene.Back fall through to the main
        // menu.
        if (Page.SelectLevel == curPage)
            return false;

        curPage -= 1;
        Apply();
        return true;
    }

    void OnSelectLeague(League.LeagueType type)
    {
        if (null != onSelectLeague)
            onSelectLeague(type);
    }

    void OnSelectLevel(int difficult)
    {
        if (null != onSelectLevel)
            onSelectLevel(difficult);
    }

    void OnReturnPage()
    {
        PrevPage();
    }

    void OnSelectTeam(int teamTID)
    {
        if (null != onSelectTeam)
            onSelectTeam(teamTID);
    }

    void OnSelectSponser(int sponserTID)
    {
        if (null != onSelectSponser)
            onSelectSponser(sponserTID);
    }

    void OnViewLineupBox()
    {
        if (null != onViewLineupBox)
            onViewLineupBox();
    }

    void OnStartLeague()
    {
        if (null != onLeagueStart)
            onLeagueStart();
    }
}
