/*
 * State that loads a match before play. Enter takes GameData.matchDataMgr, or builds editor test
 * data when it is null, then initializes Match.Instance with an async loader, registers two Match
 * load steps and starts loading. Execute shows the loader's ratio on the loading page each tick
 * and calls scene.OnLoadFinish while the loader reports done. Exit closes the loading page. Break
 * stops the loader first, then runs Exit.
 */
using UnityEngine;

public class GameLoadScene : IState
{
    public GameLoadScene(GamePlayScene _scene)
    {
        scene = _scene;
    }

    #region 속성
    GamePlayScene scene { get; set; }
    GamePlaySceneUI sceneUI
    {
        get { return scene.sceneUI; }
    }

    /// <summary>
    /// This property reads Match.Instance.dataMgr, which is separate from the local variable Enter
    /// passes to OnApplyMatch.
    /// </summary>
    Match.DataManager dataMgr { get { return Match.Instance.dataMgr; } }
    Match.RescLoader loader { get { return Match.Instance.rescLoader; } }

    bool isAsyncLoad
    {
        // Always true, so OnApplyMatch always creates a RescAsyncLoader and never passes a null
        // loader.
        get { return true; }
    }

    #endregion

    #region 상태

    public void Enter()
    {
        Match.RescLoader.LOG(">>> game load scene enter.................................................");
        Match.DataManager dataMgr = GameData.matchDataMgr;
        if (dataMgr == null)
        {
            // With no match data from GameData, test teams are built so the scene can still load.
            BuildTestMatchData(out dataMgr);
        }

        OnApplyMatch(dataMgr, isAsyncLoad);

        if (loader != null)
        {
            GameLoadingPageUI.Doing(loader.loadRatio);
        }
    }

    public void Execute()
    {
        // 로딩 상태
        if (loader != null)
        {
            GameLoadingPageUI.Doing(loader.loadRatio);
        }

        // OnLoadFinish is called on every Execute tick for as long as isDone holds.
        if (loader != null && loader.isDone)
        {
            scene.OnLoadFinish();
        }
    }

    public void Exit()
    {
        GameLoadingPageUI.Close();
        Match.RescLoader.LOG("<<< game load scene exit..................................................");
    }

    public void Break()
    {
        if (loader != null)
        {
            loader.Break();
        }

        Exit();
    }

    #endregion

    #region OnApplyMatch

    void OnApplyMatch(Match.DataManager gDataMgr, bool isAsync)
    {
        Match.RescLoader loader = isAsync ? new Match.RescAsyncLoader(scene) : null;

        // The load steps are registered and loading is started only when Initialize returns true.
        if (Match.Instance.Initialize(gDataMgr, loader, false))
        {
            // LoadMatch01 is registered before LoadMatch02. The first builds module UIs through
            // sceneUI.CreateModuleUI; the second queues name render textures for both teams.
            Match.RescLoader.ADD(Match.RescType.Match, LoadMatch01);
            Match.RescLoader.ADD(Match.RescType.Match, LoadMatch02);

            Match.Instance.Loading();
        }
    }

    bool LoadMatch01()
    {
        Match.Instance.LoadMatch01(sceneUI.CreateModuleUI);
          
        // Each step returns true without checking its own work.
        return true;
    }

    bool LoadMatch02()
    {
        // Away players' name textures are queued before home players'.
        SetTeamNameTexture(dataMgr.teamMgr.awayTeam);
        SetTeamNameTexture(dataMgr.teamMgr.homeTeam);
        return true;
    }

    void SetTeamNameTexture(Match.TeamInfo teamInfo)
    {
        for (int i = 0; i < teamInfo.players.Length; ++i)
        {
            // One render texture is added per player, keyed by the name after UIUtil.ConvertName.
            Match.Instance.gameMgr.resourceCacheMgr.renderTexMgr.AddRenderTexture(UIUtil.ConvertName(teamInfo.players[i].name));
        }
    }
    #endregion

    #region 테스트 데이터


    void BuildTestMatchData(out Match.DataManager gameDataMgr)
    {
        Debug.LogWarning("### test setting @@@");
        gameDataMgr = new Match.DataManager(Match.GameMode.Editor);
        gameDataMgr.Initialize();
        // The stadium TID depends on the project type. Any other project keeps whatever Initialize
        // set.
        if (Config.project == Config.ProjectType.MLB)
        {
            gameDataMgr.setInfo.stadiumTID = 210019;
        }
        else if (Config.project == Config.ProjectType.KBO)
        {
            gameDataMgr.setInfo.stadiumTID = 200001;
        }
        else if (Config.project == Config.ProjectType.CPBL)
        {
            gameDataMgr.setInfo.stadiumTID = 220001;
        }


        // Two teams are built. With i = 0 the team TID is 201801, the side is Home and the last
        // flag is true; with i = 1 the TID is 201802, the side is Away and the flag is false.
        for (int i = 0; i < 2; ++i)
        {
            int team_tid = 201801 + i;
            FieldType home = i == 0 ? FieldType.Home : FieldType.Away;

            TeamFactory.BuildQuickMatchTeam(gameDataMgr, team_tid, home, 201801 + i, 0, null, 0, 0, i == 0);
        }
    }

    #endregion

}
