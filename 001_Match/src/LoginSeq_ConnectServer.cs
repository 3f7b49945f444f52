/*
 * Step that starts platform login: it clears the result text, calls FieldSDK.Login with platform
 * code 10000 and the scene's connect and failure callbacks, shows the account-create panel when
 * the call returns -1, and hides the waiting UI.
 */
using Lorrotix.Platform;
using Manage;

public class LoginSeq_ConnectServer : LoginSceneSequenceState
{
    public LoginSeq_ConnectServer(TStateManager<LoginSequence> mgr, LoginScene scene)
        : base(mgr, scene)
    { }

    public override void Enter()
    {
        base.Enter();

        sceneUI.SetResultText(string.Empty);
        var user = FieldSDK.Login(10000,
             scene.TryServerConnect,
             scene.LoginFailed
             );

        if (-1 == user)
            sceneUI.SetAccountCreate();

        WaitingUI.Active(false);
    }
}
