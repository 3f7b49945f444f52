/*
 * Highlight module UI, and the base of NetHighlightModuleUI. Initialize turns on the game-play UI
 * with defender control, action play and display, leaving batter, runner and pitcher control off.
 * State Enter, Update and Exit are forwarded to sceneUI, and Destroy clears the game state UI and
 * hides everything.
 */
using Match;
using UnityEngine;

// 하이라이트 모드
public class SingleHighlightModuleUI : Match.ModuleUI
{
    public SingleHighlightModuleUI()
    {
        sceneUI = null;
    }

    public SingleHighlightModuleUI(GamePlaySceneUI sUI)
    {
        sceneUI = sUI;
    }

    public GamePlaySceneUI sceneUI
    {
        get;
        protected set;
    }

    public override PlayModuleType GetModuleType()
    {
        return PlayModuleType.SingleHighlight;
    }

    public override bool Initialize()
    {
        sceneUI.ActiveGamePlayUI();

        sceneUI.ActiveDefenderControl();
        sceneUI.ActiveActionPlayUI();
        sceneUI.ActiveDisplayUI();
        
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
