/*
 * Drives the login screen: on Start it registers itself as the current scene, prepares the
 * network, UI, protocol handler and a state machine of login steps, then enters the analysis-patch
 * step. Patch steps hand off to one another until a server-connect step calls FieldSDK.Login,
 * whose success callback TryServerConnect opens the game-server connection; a good result moves to
 * SEQ_LOGIN. LoginSceneProtocol counts the three load replies through IncreaseLoadCount and
 * isLoadComplete, then calls LoadComplete, which may fetch club info before LoginCompelte shows
 * the touch prompt. A touch runs GameStart, which either asks for championship server config or
 * loads the main menu scene.
 */
using Lorrotix.Platform;
using Net;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginScene : MonoBehaviour, IScene
{
    /// <summary>
    /// Number of successful load replies needed before login can finish; the protocol handler bumps
    /// loadCount once for each game-info, item-info and mission-grow reply.
    /// </summary>
    readonly int        loadCompleteCount   = 3;            //!< 로드 완료 카운트

    // Use this for initialization
    void Start()
    {
        AppScene.Push(this);
        AppMaster.Initialize();
        // Keeps the device screen from dimming or sleeping while patching and login run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        // Debug hotkey: releasing F1 logs n next to Manage.Utility.PowTwo(n) for n from 1 to 32.
        if (Input.GetKeyUp(KeyCode.F1))
        {
            for(int i = 0; i < 32; ++i)
            {
                Debug.LogFormat("{0} = 2^{1}", i + 1, Manage.Utility.PowTwo(i + 1));
            }
        }
    }

    public void OnDestroy()
    {
        // The protocol handler is torn down first, so it hands the network callbacks to
        // GlobalProtocol before the UI is cleared.
        if (sceneProtocol != null)
        {
            sceneProtocol.Destroy();
            sceneProtocol = null;
        }

        // CleanUIs runs only when a login UI was created; the reference is dropped before it.
        if (sceneUI != null)
        {
            sceneUI = null;
            MainUI.CleanUIs();
        }

        // Frees assets left unreferenced once the login UI is gone.
        Resources.UnloadUnusedAssets();
    }

    public bool OnBack()
    {
        // Back shows the exit prompt only after login has finished; before that the press is
        // swallowed, since true is returned either way.
        if (isLoginComplete == true)
            AppMaster.ShowGameExit();

        return true;
    }

    /// <summary>
    /// Sub-scene moves are accepted but do nothing on the login screen.
    /// </summary>
    public bool OnMove(int subScene, int subTab = 0)
    {
        return true;
    }

    #region InitializeScene

    /// <summary>
    /// 초기화
    /// </summary>
    /// <returns></returns>
    bool Initialize()
    {
        GPSDK.PushLog("[LoginScene] Initialize");

        isLoginComplete = false;

        FieldSDK.InitSDK();
        InitNetwork();
        InitSceneUI();
        // loadCount is cleared before InitSceneProtocol registers the receive callbacks, so every
        // load reply counts from zero; InitSequence runs last and enters the first step at once.
        loadCount = 0;
        InitSceneProtocol();
        InitSequence();

        // Touch sensitivity is reset to 30 and the mission guide setting reopened each time this
        // scene starts.
        GameSetting.UpdateSetting(SettingType.TouchSens, 30);
        GameSetting.UpdateSetting(SettingType.MissionGuideOpen, true);
        MissionGuideUI.Inactive();
        BroadcastUI.Active(false);

        Singleton<ClientDBManager>.Inst.Load();
        DataCenter.Inst.Initialize();

        // The agreement step is deferred by InitAgreement's one-second wait, so it runs after the
        // rest of this setup.
        StartCoroutine(InitAgreement());

        return true;
    }

    IEnumerator InitAgreement()
    {
        yield return new WaitForSeconds(1.0f);
        FieldSDK.InitAgreement();
    }

    /// <summary>
    /// 네트워크 초기화
    /// </summary>
    /// <returns></returns>
    bool InitNetwork()
    {
        // Releases all PacketChecker locks before the network manager is initialised.
        PacketChecker.UnlockAll();

        Singleton<NetworkManager>.Inst.Initialize();

        return true;
    }

    /// <summary>
    /// UI 초기화
    /// </summary>
    /// <returns></returns>
    bool InitSceneUI()
    {
        //상단바를 숨김
        MainTopUI.Hide();

        // The callbacks below are wired only when MainUI returns a UI; a null result leaves
        // sceneUI null with nothing wired.
        sceneUI = MainUI.ActiveUI<LoginSceneUI>(
            UI.LoginScene,
            new UIResc("Login", "LoginSceneUI"),
            1,
            true
        );

        if (sceneUI != null)
        {
            sceneUI.onFacebook = OnLoginWithFacebook;
            sceneUI.onNaver = OnLoginWithNaver;
            sceneUI.onGoogle = OnLoginWithGoogle;
            sceneUI.onGuestLogin = OnGuestLogin;
            sceneUI.onGotoMainMenu = GameStart;
            // Starts on the server-connect panel; the patch steps switch to the patch panel as
            // they report progress.
            sceneUI.SetConnectServer();
        }

        return true;
    }

    /// <summary>
    /// 프로토콜
    /// </summary>
    /// <returns></returns>
    bool InitSceneProtocol()
    {
        sceneProtocol = new LoginSceneProtocol();
        // Initialize registers this scene's receive handlers with the network manager.
        sceneProtocol.Initialize(this);

        return true;
    }

    bool InitSequence()
    {
        // The manager is created once and reused if InitSequence runs again; every step is
        // re-added each time with this scene.
        if (null == sequenceMgr)
        {
            sequenceMgr = new TStateManager<LoginSequence>();
        }

        // Steps run in the order each one picks through ChangeState, not the order added: analysis
        // patch, then caching or patch-complete, then essential patch, then tutorial or the main
        // patch.
        sequenceMgr.Add(LoginSequence.SEQ_SDK, new LoginSeq_SDK(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_ANALISYS_PATCH, new LoginSeq_AnalisysPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_ESSENTIAL_PATCH, new LoginSeq_EssentialPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_TUTORIAL, new LoginSeq_Tutorial(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_TUTORIAL_COMPLETE, new LoginSeq_TutorialComplete(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_PATCH, new LoginSeq_Patch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_OPTIONAL_PATCH, new LoginSeq_OptionalPatch(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_CACHING, new LoginSeq_Caching(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_PATCH_COMPLETE, new LoginSeq_PatchComplete(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_CONNECT_SERVER, new LoginSeq_ConnectServer(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.SEQ_LOGIN, new LoginSeq_Login(sequenceMgr, this));
        sequenceMgr.Add(LoginSequence.ERROR, new LoginSeq_Error(sequenceMgr, this));

        // Entering the first step starts the analysis patch right away.
        sequenceMgr.ChangeState(LoginSequence.SEQ_ANALISYS_PATCH);

        return true;
    }

    /// <summary>
    /// Callback for the connect started in TryServerConnect: success enters the login step that
    /// sends the account login packet, failure shows the login-failed message.
    /// </summary>
    void OnConnectResult(NetworkResult result)
    {
        if (result.bResult == true)
            sequenceMgr.ChangeState(LoginSequence.SEQ_LOGIN);
        else
            LoginFailed();
    }

    #endregion

    #region Player Login

    public void OnLoginWithFacebook()
    {
        OnLogin(GPConstants.EPlatformType.EPlatformTypeFacebook);
    }

    public void OnLoginWithNaver()
    {
        // The Naver button passes EPlatformTypeNone, which OnLogin answers with a notice message
        // instead of a platform login.
        OnLogin(GPConstants.EPlatformType.EPlatformTypeNone);
    }

    public void OnLoginWithGoogle()
    {
        OnLogin(GPConstants.EPlatformType.EPlatformTypeGooglePlus);
    }

    public void OnGuestLogin()
    {
        OnLogin(GPConstants.EPlatformType.EPlatformTypeGuest);
    }

    //!< SDK 로그인 요청
    public void OnLogin(GPConstants.EPlatformType type)
    {
        switch (type)
        {
            // None only shows a notice; no login is attempted.
            case GPConstants.EPlatformType.EPlatformTypeNone:
                {
                    MessageBoxUI.Open(MsgType.Ok,
                        "네이버 계정 연동 기능은 준비중 입니다.\n 현재는 게스트로만 플레이가 가능합니다.",
                        0);
                }
                break;

            // Guest login asks for confirmation first; Cancel returns with the UI unchanged, OK
            // switches to the connect panel and calls FieldSDK.Login with platform code 1000
            // rather than the enum value.
            case GPConstants.EPlatformType.EPlatformTypeGuest:
                {
                    MessageBoxUI.Open(
                                MsgType.OkCancel,
                                (selMsgID) =>
                                {
                                    if(MsgID.Cancel == selMsgID)
                                        return;

                                    sceneUI.SetConnectServer();
                                    FieldSDK.Login(
                                        1000,
                                        TryServerConnect,
                                        LoginFailed
                                    );
                                },
                                Manage.Utility.GetString(999059));
                }
                break;
                
            // Facebook and Google land here and pass their enum value as the platform code;
            // success calls TryServerConnect, failure LoginFailed.
            default:
                {
                    sceneUI.SetConnectServer();
                    FieldSDK.Login((int)type, TryServerConnect, LoginFailed);                    
                }
                break;
        }
    }

    public void GameStart()
    {
        // When the championship custom mode has joined a room, the main-menu move waits on the
        // championship server config request and is made by the protocol handler; otherwise the
        // main menu loads directly.
        if (Singleton<ChampionshipManager>.Inst.customMode.isJoinRoom)
            sceneProtocol.OnSend_R_CHAMP_SERVER_CONFIG();
        else
            GoToMainMenuScene();
    }
    
    public void GoToMainMenuScene()
    {
        GPSDK.PushLog("[GoToMainMenuScene]");

        AppScene.Load(SceneType.MainMenuScene);
    }
	
    //!< 실서버 연결 시도
    public void TryServerConnect()
    {
        GPSDK.PushLog("[TryServerConnect] 서버에 연결중 입니다.");
        // The game-server entry is pointed at the configured IP and port before connecting, so the
        // connect uses the current Config.serverConfig values.
        Singleton<NetworkManager>.Inst.UpdateAddress(
            SERVER_TYPE.GSERVER,
            Config.serverConfig.GetServerIP(),
            Config.serverConfig.GetServerPort());
        
        Singleton<NetworkManager>.Inst.ConnectToServerEx(OnConnectResult, SERVER_TYPE.GSERVER);
        sceneUI.SetResultText("서버에 연결중 입니다.");
    }

    #endregion

    #region Load

    public void LoadComplete()
    {
        // Called once the load count reaches three. An account with a created club first requests
        // club info, whose successful reply calls LoginCompelte; otherwise login completes at
        // once.
        if (Singleton<MyClubManager>.Inst.isCreate == true)
            sceneProtocol.OnSend_R_MYCLUB_INFO();
        else
            LoginCompelte();
    }

    public void LoginCompelte()
    {
        GPSDK.PushLog("[LoginCompelte]");

        // From here on, Back shows the exit prompt.
        isLoginComplete = true;

        GameSetting.UpdateSetting(SettingType.SkinID, Singleton<UserInfo>.Inst.accountSkinTID);

        // the platform's banners: one shown each time the main menu opens, all in the main menu's banner list
        string[] banners = GPSDK.getBannerList();
        BannerSystem.Set(banners);
        Singleton<BannerManager>.Inst.Set(banners);

        // Shows the touch prompt; touching it runs GameStart through onGotoMainMenu.
        sceneUI.SetLoginComplete();
    }

    public void LoginFailed()
    {
        GPSDK.PushLog("[LoginFailed]");

        MessageBoxUI.Open(MsgType.Ok, 999029);
    }

    /// <summary>
    /// Counts successful load replies; isLoadComplete compares it with loadCompleteCount.
    /// </summary>
    public void IncreaseLoadCount()
    {
        loadCount += 1;
    }
    #endregion

    public void OnQuitTutorial()
    {
        // Leaving the tutorial moves on to tutorial-complete only when no asset download is
        // running; otherwise the login UI is just shown again.
        if (Singleton<AssetManager>.Inst.isDownloading == false)
            sequenceMgr.ChangeState(LoginSequence.SEQ_TUTORIAL_COMPLETE);
        else
            sceneUI.SetActive(true);
    }

    #region Properties

    public LoginSceneUI sceneUI { get; private set; }                                                //!< login scene UI
    public LoginSceneProtocol sceneProtocol { get; private set; }                                    //!< login scene Protocol
    public TStateManager<LoginSequence> sequenceMgr { get; private set; }                            //!< login sequence manager
    int loadCount { get; set; }                                                                      //!< load complete count

    /// <summary>
    /// True once loadCount reaches three: after two replies 3 &lt;= 2 is false, the third makes 3
    /// &lt;= 3 true, and any further reply also passes and calls LoadComplete again.
    /// </summary>
    public bool isLoadComplete                                                                       //!< 로드 완료
    {
        get
        {
            return loadCompleteCount <= loadCount;
        }
    }
    bool isLoginComplete { get; set; }                                                               //!< 로그인 완료 여부

    public bool isTutorial { get; set; }                                                             //!< 튜토리얼 여부

    #endregion
}
