/*
 * Runs the match scene as a Unity component. Start registers it with AppScene, keeps the screen
 * awake and calls Initialize, which sets up app data if needed, a GameLoadScene, the protocol
 * handler and the scene UI. While loadScene is set, Update only drives the loader and FixedUpdate
 * does nothing. Once OnLoadFinish clears it, each frame goes to the Match singleton. Match raises
 * named events that this class handles, mostly by loading the next scene chosen from the game mode
 * and sub mode. OnDestroy tears down the loader, the UI and Match, and restores the camera clear
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// 게임 플레이 씬.
public class GamePlayScene : MonoBehaviour, IScene
{

    //-----------------------------------------------------------------
  	// Module & Tutorial 의 경우 Unload 할 때 호출해줄 Delegate.
    public Action onQuitExecute;
  	//-----------------------------------------------------------------

    // 프로토콜 핸들러.
    public GamePlaySceneProtocol       sceneProtocol  { get; private set; }
    // scene ui
    public GamePlaySceneUI             sceneUI        { get; private set; }
    // load scene
    public GameLoadScene    loadScene   { get; private set; }

    // match data manger //
    public Match.DataManager dataMgr
    {
        // No caching here or in gameMgr below: each read goes through Match.Instance, so it always
        // reflects the current match managers.
        get { return Match.Instance.dataMgr; }
    }

    // match game manager //
    public Match.GameManager gameMgr
    {
        get { return Match.Instance.gameMgr; }
    }

    //-----------------------------------------------------------------
		// Unity 처리함수.
    //-----------------------------------------------------------------
    void Start()
    {
        try
        {
            // Pushed before Initialize, so AppScene already holds this scene while setup runs.
            // NeverSleep keeps the device screen on for the whole match.
            AppScene.Push(this);
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Initialize();
        }
        catch (Exception e)
        {
            AppCrash.CrashProcess(e);
        }
    }

    void OnDestroy()
    {
        Destroy();
    }

    void Update()
    {
        try
        {
            // load execute
            if (loadScene != null)
            {
                // Execute can finish loading through OnLoadFinish, which sets loadScene to null.
                // The re-check lets the match update begin on that same frame; otherwise the frame
                // ends here.
                loadScene.Execute();
                if (null != loadScene) return;
            }
            // GameGlobal.timeScale only takes positive values, so it keeps the last running speed.
            // For example, it stays 1.5 after Time.timeScale drops from 1.5 to 0.
            if (Time.timeScale > 0) GameGlobal.timeScale = Time.timeScale;
            Match.Instance.Update();
        }
        catch (Exception e)
        {
            AppCrash.CrashProcess(e);
        }
    }

    void FixedUpdate()
    {
        // Match physics steps are skipped until loading ends. This check sits outside the try
        // block, unlike the one in Update.
        if (loadScene != null) return;
        try
        {
            Match.Instance.FixedUpdate();
        }
        catch (Exception e)
        {
            AppCrash.CrashProcess(e);
        }
    }

    void OnDrawGizmos()
    {
        Match.Instance.OnDrawGizmos();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log(string.Format("GamePlayScene::OnApplicationPause arg : {0}", pauseStatus));
        OnPauseEvent(pauseStatus);
    }

    void OnPauseEvent(bool isPause)
    {
    }

    //-----------------------------------------------------------------
    // IScene 処理함수.
    //-----------------------------------------------------------------
    public bool OnBack()
    {
        // The back key is handed to Match. The method reports true in every case.
        Match.Instance.OnBack();

        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        // Ignores both arguments and always returns true.
        return true;
    }

    //-----------------------------------------------------------------

    //-----------------------------------------------------------------
    // 초기화.
    //-----------------------------------------------------------------
    bool Initialize()
    {
        try
        {
            // Runs first, so the tutorial quit delegate matches whatever LoginScene object exists
            // when the scene opens.
            SetQuitDelegate();

            // When AppData is not yet valid, config, strings, data, main UI and the network
            // manager are initialized here, before anything below uses them.
            if (AppData.isValid == false)
            {
                AppConfig.Setting();
                AppString.Initialize();
                AppData.Initialize();

                MainUI.SettingUI();
                Singleton<NetworkManager>.Inst.Initialize(null);
            }
            //-------------------------------------------------------------
            // load scene
            loadScene = new GameLoadScene(this);
            loadScene.Enter();

            MessageBoxUI.Close(false);
            MainTopUI.Hide();
            Singleton<GameGlobal>.Inst.Initialize();
            MissionGuideUI.Inactive();

            //-------------------------------------------------------------
            sceneProtocol = new GamePlaySceneProtocol();
            sceneProtocol.Initialize(this);
            //-------------------------------------------------------------
            sceneUI = MainUI.ActiveUI<GamePlaySceneUI>(UI.GamePlayScene
                , new UIResc("GamePlay", "", "GamePlaySceneUI"), 1, true, false
                );
            //-------------------------------------------------------------
            if (AlarmBoxUI.instance != null)
            {
                if (AlarmBoxUI.instance.isInviting == true)
                {
                    AlarmBoxUI.Close(false);
                    Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(0, 0);
                }
            }
            //-------------------------------------------------------------
            ApplyContentsEvent();
            //-------------------------------------------------------------
            MainUI.ApplyCameraClear(CameraClearFlags.Depth);

            FPSDisplay.isMatch = true;
        }
        catch (Exception e)
        {
            AppCrash.CrashProcess(e);
        }

        // Returns true even when an exception was caught above; Start does not read the result.
        return true;
    }

    void Destroy()
    {
        // The teardown order is: stop the loader, clean the UI, destroy Match, restore the camera,
        // then unload unused assets so the match resources can be freed.
        FPSDisplay.isMatch = false;
        //-----------------------------------------------
        // load scene
        if (loadScene != null)
        {
            loadScene.Break();
            loadScene = null;
        }
        // clean ui
        CleanUI();
        // match system destroy //
        Match.Instance.Destroy();
        MainUI.ApplyCameraClear(CameraClearFlags.SolidColor);
        // 사용하지 않는 리소스 언로드.
        Resources.UnloadUnusedAssets();
    }

    void ApplyContentsEvent()
    {
        // OnGamePause is routed to the same handler as OnGameExit.
        Match.Instance.AttachDelegate("OnPlayerChange", OnPlayerChange);
        Match.Instance.AttachDelegate("OnGameEnd", OnGameEnd);
        Match.Instance.AttachDelegate("OnGameExit", OnGameExit);
        Match.Instance.AttachDelegate("OnGamePause", OnGameExit);     // the back key of a local game: no pause menu here, the exit question
    }
    //-----------------------------------------------------------------

    //-----------------------------------------------------------------
    // 외부 제공 처리함수.
    //-----------------------------------------------------------------
    // 로딩 완료.
    public void OnLoadFinish()
    {
        // Safe to call more than once, because of the null check. After this, Update and
        // FixedUpdate forward to Match.
        if (loadScene != null)
        {
            loadScene.Exit();
            loadScene = null;
        }
    }
    // 게임 나가기.
    void OnGameExit(object[] args)
    {
        // Nothing happens unless the player confirms with Ok. The quit notice goes to the server
        // first. Then the scene to load is chosen by game mode. Modes not listed, and MyClub sub
        // modes other than Versus and Season, load no scene, but still disconnect.
        MessageBoxUI.Open(MsgType.OkCancel, delegate (MsgID id)
        {
            if (id == MsgID.Ok)
            {
                // exit ingame
                sceneProtocol.OnSend_N_ACCOUNT_INGAME_QUIT();
                // game & play mode
                Match.GameMode gameMode = Match.Instance.MatchInfo.gameMode;
                Match.GameSubMode gameSubMode = Match.Instance.MatchInfo.gameSubMode;
                Match.PlayModuleType module = Match.Instance.playModuleType;

                Debug.LogFormat("[ GAME EXIT ] GameMode({0}), PlayModule({1})", gameMode, module);

                // sound
                AppSound.PlayRandomBGM();

                switch (gameMode)
                {
                    case Match.GameMode.QuickMatch:
                        AppScene.Load(SceneType.QuickMatchScene, Singleton<QuickMatchManager>.Inst.cachesubSceneType, false);
                        break;
                    case Match.GameMode.MyClub:
                        switch (gameSubMode)
                        {
                            case Match.GameSubMode.MyClub_Versus: AppScene.Load(SceneType.MyClubScene, (int)MyClubScene.Type.VS_Home, false); break;
                            case Match.GameSubMode.MyClub_Season: AppScene.Load(SceneType.MyClubScene, (int)MyClubScene.Type.Season, false); break;
                        }
                        break;
                    case Match.GameMode.League:
                        AppScene.Load(SceneType.LeagueScene, (int)LeagueSubScene.Type.Lobby, false);
                        break;
                    case Match.GameMode.EventMatch:
                        AppScene.Load(SceneType.ChampionshipScene, (int)ChampionshipScene.Type.Lobby, false);
                        break;
                    case Match.GameMode.Challenge:
                        // Challenge alone sends an extra force-quit notice before loading its
                        // lobby.
                        Net.GProtocol.OnSend_N_CHALLENGE_FORCE_QIUT();
                        AppScene.Load(SceneType.ChallengeScene, (int)ChallengeSubScene.Type.Lobby, false);
                        break;
                    case Match.GameMode.Tutorial:
                        // Tutorial does not load a scene. It unloads the play scene and calls
                        // onQuitExecute, if set.
                        SceneManager.UnloadSceneAsync(SceneType.GamePlayScene.ToString());
                        if (onQuitExecute != null)
                            onQuitExecute();
                        break;
                }
                // disconnect game server //
                Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.ASERVER);

                MissionGuideUI.Active();
            }
        }
        , Manage.Utility.GetString(910162)                  // 패배 처리됩니다.\n\n정말 포기하시겠습니까?
        , Manage.Utility.GetString(910161)                  // 게임 종료
        );
    }
    // 게임종료시.
    void OnGameEnd(object[] args)
    {
        // The end event must carry at least three values, read by the EGameEndArg indices for
        // mode, sub mode and play module.
        if (args == null || args.Length < 3)
        {
            Debug.LogError("[ GAME END ] NOT Parameter !!");
            return;
        }

        Match.GameMode gameMode = (Match.GameMode)args[(int)Match.EGameEndArg.kGameMode];
        Match.GameSubMode gameSubMode = (Match.GameSubMode)args[(int)Match.EGameEndArg.kSubGameMode];
        Match.PlayModuleType module = (Match.PlayModuleType)args[(int)Match.EGameEndArg.kPlayModule];

        Debug.LogFormat("[ GAME END ] GameMode({0}), PlayModule({1})", gameMode, module);

        // sound
        AppSound.PlayRandomBGM();

        switch (gameMode)
        {
            case Match.GameMode.QuickMatch:
                // The manager is set to Result before QuickMatchScene loads; this call passes no
                // sub scene index.
                Singleton<QuickMatchManager>.Inst.OnStatus(QuickMatchScene.Status.Result);
                AppScene.Load(SceneType.QuickMatchScene, false);
                break;
            case Match.GameMode.MyClub:
                switch (gameSubMode)
                {
                    case Match.GameSubMode.MyClub_Versus: AppScene.Load(SceneType.MyClubScene, (int)MyClubScene.Type.VS_Ending, false); break;
                    case Match.GameSubMode.MyClub_Season:
                        Singleton<MyClubManager>.Inst.season.OnMatchState(LeagueSeason.MatchState.Finish);
                        AppScene.Load(SceneType.MyClubScene, (int)MyClubScene.Type.Season_Game, false);
                        break;
                }
                break;
            case Match.GameMode.League:
                Singleton<LeagueManager>.Inst.OnMatchState(LeagueSeason.MatchState.Finish);
                AppScene.Load(SceneType.LeagueScene, (int)LeagueSubScene.Type.MatchFinish, false);
                break;
            case Match.GameMode.EventMatch:
                // Only the Custom event sub mode loads a result scene. Other event sub modes, like
                // the two homerun race challenges below, load nothing here.
                if (gameSubMode == Match.GameSubMode.EventMatch_Custom)
                {
                    AppScene.Load(SceneType.ChampionshipScene, (int)ChampionshipScene.Type.CustomResult, false);
                }
                break;
            case Match.GameMode.Challenge:
                switch (gameSubMode)
                {
                    case Match.GameSubMode.Challenge_Daily_HomerunRace: break;
                    case Match.GameSubMode.Challenge_Weekly_HomerunRace: break;
                    case Match.GameSubMode.Challenge_Daily_ExInning: AppScene.Load(SceneType.ChallengeScene, (int)ChallengeSubScene.Type.TieBreakDailyMatchResult, false); break;
                    case Match.GameSubMode.Challenge_Weekly_ExInning: AppScene.Load(SceneType.ChallengeScene, (int)ChallengeSubScene.Type.TieBreakWeeklyMatchResult, false); break;
                }
                break;
            case Match.GameMode.Tutorial:
                SceneManager.UnloadSceneAsync(SceneType.GamePlayScene.ToString());
                if (onQuitExecute != null)
                    onQuitExecute();
                break;
        }

        // This switch changes no scene. It only logs an error when the module is not one of the
        // three single-play kinds.
        switch (module)
        {
            case Match.PlayModuleType.SinglePlay:
            case Match.PlayModuleType.SingleView:
            case Match.PlayModuleType.SingleTutorial:
                break;
            default:
                Debug.LogErrorFormat("[ GAME END ] NOT Change scene !! : {0}, {1}", gameMode, module);
                break;
        }
    }

    // player change.
    void OnPlayerChange(object[] args)
    {
        // Needs at least one argument. The list at EPlayerChangeArg.kChangeDataList is cast
        // directly and passed on to gameInterface.
        if (args == null || args.Length < 1)
        {
            Debug.LogError("[ GAME END ] NOT Parameter !!");
            return;
        }

        List<Match.ChangeData> lstChangeData =
            (List<Match.ChangeData>)args[(int)Match.EPlayerChangeArg.kChangeDataList];

        Debug.LogFormat("[ PlAYER CHANGE ] List<Match.ChangeData>.Count({0})", lstChangeData.Count);

        gameMgr.gameInterface.OnChangePlayerComplete(lstChangeData);
    }

    public void ChangeTutotial(bool isBatting)
    {
        // gameMgr.awayTeam always ends up with the FieldType.Away team; only the myTeam flag
        // moves. Top inning with isBatting true gives Away; false gives Home. Bottom inning is the
        // reverse: true marks Home and false marks Away. So myTeam goes to the side whose turn
        // matches isBatting, with the away side batting in the top inning.
        FieldType awayFieldType;
        FieldType homeFieldType;

        if (gameMgr.gameInfo.inningType == Match.InningType.Top)
        {
            awayFieldType = isBatting == true ? FieldType.Away : FieldType.Home;
            homeFieldType = isBatting == false ? FieldType.Away : FieldType.Home;
        }
        else
        {
            awayFieldType = isBatting == false ? FieldType.Away : FieldType.Home;
            homeFieldType = isBatting == true ? FieldType.Away : FieldType.Home;
        }

        Match.TeamInfo awayTeam = dataMgr.teamMgr.GetTeam(awayFieldType);
        Match.TeamInfo homeTeam = dataMgr.teamMgr.GetTeam(homeFieldType);

        // If either team lookup returns null, nothing changes and the state stays as it was.
        if (awayTeam != null && homeTeam != null)
        {
            awayTeam.myTeam = true;
            homeTeam.myTeam = false;
            gameMgr.awayTeam.Initialize_Tutorial(( awayFieldType == FieldType.Away ? awayTeam : homeTeam ));
            gameMgr.homeTeam.Initialize_Tutorial(( awayFieldType == FieldType.Away ? homeTeam : awayTeam ));
            gameMgr.SetGameState(Match.GameStateType.Ready2Hit, false);
        }
    }

    public void SetQuitDelegate()
    {
        // Cleared first, so a delegate from an earlier call is never kept when no LoginScene is
        // found.
        onQuitExecute = null;
        LoginScene lC = GameObject.FindObjectOfType<LoginScene>();
        if (null != lC)
        {
            onQuitExecute = lC.OnQuitTutorial;
        }
    }
    //----------------------------------------------------------------
    void CleanUI()
    {
        // Acts only once per sceneUI. When a LoginScene object is present, it calls CleanUIsEx
        // with the LoginSceneUI name instead of CleanUIs.
        if (sceneUI != null)
        {
            sceneUI = null;

            LoginScene loginCurScene = GameObject.FindObjectOfType<LoginScene>();
            if (null != loginCurScene)
            {
                MainUI.CleanUIsEx("LoginSceneUI");
            }
            else
            {
                MainUI.CleanUIs();
            }
        }
    }
    //-----------------------------------------------------------------
}
