/*
 * Enter calls Initialize, which activates the CustomMatchStart sub-UI, hands it OnMatchStart as
 * its callback, applies it and hides the top menu. Exit deactivates that same sub-UI type and
 * drops the reference. Both back paths load the main menu.
 */
using SK.Steam;
using UnityEngine;

public class ChampionshipOfficialMatchStartScene : ChampionshipSubScene, IScene {
    private bool isPacketSend;
    private float currStartTime;

    public ChampionshipOfficialMatchStartScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

    public ChampionshipOfficialMatchStartSceneUI subSceneUI {
        get;
        private set;
    }

    #region override function
    public override void Enter() {
        base.Enter();
        Initialize();
    }

    public override void Exit() {

        // The null check skips deactivation when Initialize got no sub-UI back.
        if (null != subSceneUI) {
            sceneUI.InactiveSubSceneUI<ChampionshipOfficialMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart);
            subSceneUI = null;
        }

        base.Exit();
    }
    /// <summary>
    /// Returning true marks the back request as handled.
    /// </summary>
    public override bool Back() {
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    public override void Adjust() {
        base.Adjust();
    }
    #endregion

    #region IScene
    public bool OnBack() {
        AppScene.Load(SceneType.MainMenuScene);
        return true;
    }

    /// <summary>
    /// Every move request is declined, whatever the sub-scene and tab.
    /// </summary>
    public bool OnMove(int subScene, int subTab) {
        return false;
    }
    #endregion

    #region private function
    private bool Initialize() {
        isPacketSend = false;
        currStartTime = 5f;

        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart, true);
        // With a null UI nothing is wired, so OnMatchStart can never run.
        if (null != subSceneUI) {
            subSceneUI.onMatchStart = OnMatchStart;
            subSceneUI.Apply();
        }

        MainTopUI.Hide();
        return true;
    }
    #endregion

    #region event function
    private void OnMatchStart() {
        Debug.LogWarning("=========== OnMatchStart ===========");

        // The mode is recorded before the gameplay scene load is requested.
        GameData.OnMatchMode(Match.GameMode.EventMatch, Match.GameSubMode.EventMatch_Custom);
        GameLoadingPageUI.Open();

        AppScene.Load(SceneType.GamePlayScene);
    }
    #endregion
}
