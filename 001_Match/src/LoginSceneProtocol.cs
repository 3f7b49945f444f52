/*
 * Handles the login scene's network traffic. Initialize binds to a LoginScene and registers two
 * receive callbacks with the network manager; each dispatches the packets this scene handles and
 * passes every other type to GlobalProtocol. Replies drive the scene forward: a new-account login
 * triggers account creation, each of the three load replies bumps the scene's load count until
 * LoadComplete fires, and club-info, championship-config and championship-join replies finish
 * login or move to the main menu. Destroy hands the network manager GlobalProtocol's handlers and
 * drops the scene reference.
 */
using Net;
using UnityEngine;

/// <summary>
/// class : LoginSceneProtocol
/// </summary>
public class LoginSceneProtocol : IProtocol
{
    #region #Third function
    //-------------------------------------------------------------------------------
    public bool Initialize(IScene obj)
    {
        // Anything that is not a LoginScene is rejected; then no callbacks are registered and
        // false is returned.
        scene = obj as LoginScene;
        if(null == scene)
        {
            Debug.LogError("[PROTOCOL] Login scene object failed!");
            return false;
        }
        
        // Both the main and the CHX protocol channels are routed to this object while the login
        // scene lives.
        netMgr.RegistRecvCallback(OnRecvMessage);
        netMgr.RegistRecvCallback(OnRecvMessageChx);
        
        return true;
    }

    public void Destroy()
    {
        // Called from LoginScene.OnDestroy; registers GlobalProtocol's handlers for both channels
        // when the scene goes away.
        scene = null;
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
        netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageChx);
    }

    //-------------------------------------------------------------------------------
    public void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
    {
        // Each received type is logged both to the Unity console and to the platform log.
        Debug.LogFormat("[ Login ] RECV Packet >> {0} !!", type.ToString());

        Lorrotix.Platform.GPSDK.PushLog(
            string.Format("[ Login ] RECV Packet >> {0} !!",
            type.ToString()));

        switch (type)
        {
            case PROTOCOL_TYPE.A_ACCOUNT_LOGIN: OnRecv_A_ACCOUNT_LOGIN(reader); break;
            case PROTOCOL_TYPE.A_ACCOUNT_CREATE: OnRecv_A_ACCOUNT_CREATE(reader); break;
            case PROTOCOL_TYPE.E_LOAD_GAMEINFO: OnRecv_E_LOAD_GAMEINFO(reader); break;
            case PROTOCOL_TYPE.E_LOAD_ITEMINFO: OnRecv_E_LOAD_ITEMINFO(reader); break;
            case PROTOCOL_TYPE.E_LOAD_MISSION_GROW: OnRecv_E_LOAD_MISSION_GROW(reader); break;
            case PROTOCOL_TYPE.A_MYCLUB_INFO: OnRecv_A_MYCLUB_INFO(reader); break;
            case PROTOCOL_TYPE.A_CHAMP_SERVER_CONFIG: OnRecv_A_CHAMP_SERVER_CONFIG(reader); break;
            // Unhandled types fall through to the global handler so shared packets keep working on
            // this screen.
            default: GlobalProtocol.OnRecvMessage(type, reader); break;
        }
    }

    //-------------------------------------------------------------------------------

    public void OnRecvMessageChx(PROTOCOL_TYPE_CHX pType, PacketRead reader)
    {
        Debug.LogFormat("[ EventMode ] RECV Packet >> {0} !!", pType.ToString());

        switch(pType)
        {
            case PROTOCOL_TYPE_CHX.A_USER_JOIN : OnRecv_A_USER_JOIN_CHAMP(reader); break;
            default: GlobalProtocol.OnRecvMessageChx(pType, reader); break;
        }
    }

    //-------------------------------------------------------------------------------
    public void OnSend_R_ACCOUNT_LOGIN(string deviceID)
    {
        GProtocol.OnSend_R_ACCOUNT_LOGIN(deviceID);
    }

    void OnRecv_A_ACCOUNT_LOGIN(PacketRead reader)
    {
        LoginResult loginRes = null;
        // GProtocol parses the reply and fills loginRes, which is read only when the result is OK.
        Result result = GProtocol.OnRecv_A_ACCOUNT_LOGIN(reader, out loginRes);

        if (result.isOK)
        {
            // A recommended update is only logged; login carries on.
            if (loginRes.isRecommandUpdate)
            {
                Lorrotix.Platform.GPSDK.PushLog("[OnRecv_A_ACCOUNT_LOGIN] loginRes.isRecommandUpdate is true.");
            }

            if (loginRes.isNewAccount == true)
            {
                Lorrotix.Platform.GPSDK.PushLog("[OnRecv_A_ACCOUNT_LOGIN] loginRes.isNewAccount is true.");
                // A new account is followed straight away by an account-create request.
                OnSend_R_ACCOUNT_CREATE();
            }
        }
        else
        {
            // On failure the server's result message is shown under a fixed title string.
            MessageBoxUI.Open(
                        MsgType.Ok,
                        (dgMsgInvoke)null,
                        result.GetMessage(),
                        Manage.Utility.GetString(900085)
                    );
        }
    }

    // 계정 생성 요청
    public void OnSend_R_ACCOUNT_CREATE()
    {
        GProtocol.OnSend_R_ACCOUNT_CREATE();
    }

    void OnRecv_A_ACCOUNT_CREATE(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_ACCOUNT_CREATE(reader);

        // Marks the user as created on success; a failed result changes nothing here.
        if (result.isOK)
        {
            //계정이 생성되었을 때
            Singleton<UserInfo>.Inst.isCreate = true;
        }
    }

    void OnRecv_E_LOAD_GAMEINFO(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_E_LOAD_GAMEINFO(reader);

        if (result.isOK)
        {
            // Each of the three load replies counts once; whichever arrives third triggers
            // LoadComplete, in any order.
            scene.IncreaseLoadCount();

            if(scene.isLoadComplete == true)
            {
                scene.LoadComplete();
            }
        }
    }

    void OnRecv_E_LOAD_ITEMINFO(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_E_LOAD_ITEMINFO(reader);

        if (result.isOK)
        {
            scene.IncreaseLoadCount();

            if (scene.isLoadComplete == true)
            {
                scene.LoadComplete();
            }
        }
    }

    void OnRecv_E_LOAD_MISSION_GROW(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_E_LOAD_MISSION_GROW(reader);

        if(result.isOK)
        {
            scene.IncreaseLoadCount();

            if(scene.isLoadComplete == true)
            {
                scene.LoadComplete();
            }
        }
    }

    public void OnSend_R_MYCLUB_INFO()
    {
        GProtocol.OnSend_R_MYCLUB_INFO();
    }

    void OnRecv_A_MYCLUB_INFO(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_MYCLUB_INFO(reader);

        if (result.isOK)
        {
            // Reply to the request made in LoginScene.LoadComplete; only success finishes login.
            scene.LoginCompelte();
        }
    }

    public void OnSend_R_CHAMP_SERVER_CONFIG()
    {
        GProtocol.OnSend_R_CHAMP_SERVER_CONFIG();
    }

    void OnRecv_A_CHAMP_SERVER_CONFIG(PacketRead reader)
    {
        Result result = GProtocol.OnRecv_A_CHAMP_SERVER_CONFIG(reader);

        // A successful config reply does nothing here; on the join path the move to the main menu
        // happens in OnRecv_A_USER_JOIN_CHAMP.
        if (result.isOK == true)
            return;

        ReturnCode code = (ReturnCode)result.server;

        // A vanished room clears the custom-mode state and sends the player to the main menu; any
        // other error is shown and the player stays on the login screen.
        if (code == ReturnCode.E_CHAMP_NOT_EXISTS)
        {
            // 방이 사라짐
            Singleton<ChampionshipManager>.Inst.customMode.Reset();
            scene.GoToMainMenuScene();
        }
        else
        {
            MessageBoxUI.Open(
                MsgType.Ok,
                (dgMsgInvoke)null,
                result.GetMessage(),
                Manage.Utility.GetString(900085));
        }
    }

    void OnRecv_A_USER_JOIN_CHAMP(PacketRead reader)
    {
        // 유저 Join에 대한 최종 결과
        Result result = GProtocol.OnRecv_A_USER_JOIN_CHAMP(reader);

        // Success goes to the main menu; failure shows the server message.
        if (result.isOK == true)
        {
            scene.GoToMainMenuScene();
        }
        else
        {
            MessageBoxUI.Open(MsgType.Ok, (dgMsgInvoke)null, result.GetMessage(), Manage.Utility.GetString(900085));
        }
    }

    #endregion

    #region #Local function

    private LoginScene scene { get; set; }
    private LoginSceneUI sceneUI { get { return scene.sceneUI; } }
    /// <summary>
    /// Resolved from the singleton on each access.
    /// </summary>
    private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

    #endregion
}
