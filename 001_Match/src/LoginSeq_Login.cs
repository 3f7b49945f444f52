/*
 * Login step entered after the game-server connection succeeds: it shows a logging-in message,
 * reads the device ID and sends it in the account login request, whose reply
 * LoginSceneProtocol.OnRecv_A_ACCOUNT_LOGIN handles.
 */
using Manage;
using UnityEngine;

public class LoginSeq_Login : LoginSceneSequenceState
{
    public LoginSeq_Login
    (TStateManager<LoginSequence> mgr, LoginScene scene) 
        : base(mgr, scene) 
    {
    }

    public override void Enter()
    {
        base.Enter();

        sceneUI.SetResultText("로그인 중 입니다."); // 내부 게임 서버에 로그인을 시도합니다.

        // The device ID from GameGlobal is logged to the platform log and the console and then
        // sent with the login request.
        string UDID = GameGlobal.GetDeviceID();
        Lorrotix.Platform.GPSDK.PushLog("[OnConnectResult] 로그인 중 입니다. - platormUID : " + UDID);

        Debug.LogFormat(" Try to login !! DeviceID = {0}", UDID);
        
        sceneProtocol.OnSend_R_ACCOUNT_LOGIN(UDID);
    }
}
