/*
 * Viewing module UI, and the base of NetViewModuleUI. Initialize turns on the game-play UI with
 * defender and runner control, display and action play, leaving batter and pitcher control off.
 * State Enter, Update and Exit are forwarded to sceneUI, and Destroy clears the game state UI and
 * hides everything.
 */
using Match;
using UnityEngine;

// 홈런레이스 관람 모드
public class SingleViewModuleUI : Match.ModuleUI
{
    #region 초기화
    public SingleViewModuleUI()
    {
        sceneUI = null;
    }

    public SingleViewModuleUI(GamePlaySceneUI sUI)
    {
        sceneUI = sUI;
    }

    #endregion


    public GamePlaySceneUI sceneUI
    {
        get;
        protected set;
    }

    public override PlayModuleType GetModuleType()
    {
        return PlayModuleType.SingleView;
    }

    public override bool Initialize()
    {
        sceneUI.ActiveGamePlayUI();

        sceneUI.ActiveDefenderControl();
        sceneUI.ActiveRunnerControl();
        sceneUI.ActiveDisplayUI();
        sceneUI.ActiveActionPlayUI();

        return true;
    }

    public override void Destroy()
    {
        sceneUI.gameStateUI.Clear();
        sceneUI.SetActiveAll(false);
    }

    public override void OnEnter(GameStateType state)
    {
        sceneUI.OnEnter(state);
    }

    public override void OnUpdate(GameStateType state)
    {
        sceneUI.OnUpdate(state);
    }

    public override void OnExit(GameStateType state)
    {
        sceneUI.OnExit(state);
    }

    public override void OnModuleChanged(PlayModuleType module)
    {
    }

}
