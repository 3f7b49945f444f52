/*
 * Lobby sub-scene of the challenge mode. On entering, it sends the lobby-enter request. On Adjust,
 * it binds the lobby UI, registers that UI's redraw with RefreshUI and routes content clicks and
 * the day rollover back to the scene and the protocol. Back always leads to the main menu.
 */
using Challenge;
using Match;
using UnityEngine;

/// <summary>
/// class   : ChallengeLobbyScene
/// summary : 이벤트 로비 씬
/// </summary>
public class ChallengeLobbyScene : ChallengeSubScene, IScene
{
    public ChallengeLobbyScene(ChallengeScene _scene, Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

    public ChallengeLobbySceneUI subSceneUI { get; private set; }

    #region "ChallengeSubScene"

    /// <summary>
    /// It returns true, so ChallengeSceneManager.OnBack stops here and never falls through to
    /// Return for the lobby.
    /// </summary>
    public override bool Back()
    {
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    #endregion

    #region "IScene Method5"

    public bool OnBack()
    {
        return Back();
    }

    public bool OnMove(int subScene, int subTab = 0)
    {
        return false;
    }

    #endregion

    public override void Enter()
    {
        base.Enter();
        sceneProtocol.OnSend_R_CHALLENGE_LOBBY_ENTER();
    }

    public override void Exit()
    {
        base.Exit();
        // This uses the same key 4 as the registration in Adjust, so the two must stay equal.
        RefreshUI.Remove(4);
    }

    public override void Adjust()
    {
        subSceneUI = sceneUI.ActiveSubSceneUI<ChallengeLobbySceneUI>(
            ChallengeSceneUI.UIType.LobbySceneUI);

        if (null != subSceneUI)
        {
            RefreshUI.Add(subSceneUI.Apply, 4);

            subSceneUI.onClickContent = OnClickContent;
            subSceneUI.onTomorrow = OnTomorrow;

            subSceneUI.Apply();
        }

        MainTopUI.Active(960006);
    }

    #region "CALLBACK"

    public void OnClickContent(int contentTID)
    {
        // This calls the int overload of ChallengeScene.ChangeSubScene, which may start a game
        // instead of switching sub-scene.
        scene.ChangeSubScene(contentTID);
    }

    public void OnTomorrow()
    {
        // It re-sends the same request Enter sends, so the lobby data is fetched again.
        sceneProtocol.OnSend_R_CHALLENGE_LOBBY_ENTER();
    }

    #endregion
}
