/*
 * Race-mode sub-scene inside the challenge scene. Entering it activates its UI within the
 * challenge scene and sets the top bar title. Back handling goes to the base Back, and OnMove
 * always refuses.
 */
using UnityEngine;

public class ChallengeHomerunRaceScene : ChallengeSubScene, IScene
{
    #region CONSTRUCTOR
    public ChallengeHomerunRaceScene(ChallengeScene _scene, ChallengeSubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene)
    {
    }
    #endregion

    public bool OnBack() { return Back(); }

    public bool OnMove(int subScene, int subTab = 0) { return false; }

    public ChallengeHomerunRaceSceneUI subSceneUI { get; private set; }

    #region Override SubScene
    public override void Enter()
    {
        base.Enter();

        // The sub-scene UI is activated after the base Enter has run.
        this.subSceneUI = base.sceneUI.ActiveSubSceneUI<ChallengeHomerunRaceSceneUI>(ChallengeSceneUI.UIType.HomerunRaceSceneUI);

        MainTopUI.Active(960043);		// 레이스 모드
    }
    #endregion
}

public class ChallengeHomerunRaceSceneUI : UIBase
{
}
