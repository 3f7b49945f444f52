/*
 * Module UI for the SingleDailyExInning mode. Initialize turns on the game-play UI together with
 * the batter, runner, pitcher, defender, player change, display and action play parts. Each
 * game-state Enter, Update and Exit is forwarded to sceneUI. Destroy clears the game state UI and
 * hides everything.
 */
using Match;

public class SingleDailyExInningModuleUI : Match.ModuleUI
{
    #region 초기화
    /// <summary>
    /// This constructor leaves sceneUI null, so it must be set before Initialize or any state
    /// callback runs.
    /// </summary>
    public SingleDailyExInningModuleUI()
    {
        sceneUI = null;
    }

    public SingleDailyExInningModuleUI(GamePlaySceneUI sUI)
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
        return PlayModuleType.SingleDailyExInning;
    }

    public override bool Initialize()
    {
        sceneUI.ActiveGamePlayUI();

        sceneUI.ActiveBatterControl();
        sceneUI.ActiveRunnerControl();
        sceneUI.ActivePitcherControl();
        sceneUI.ActiveDefenderControl();
        sceneUI.ActivePlayerChangeUI();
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

    /// <summary>
    /// Module changes are ignored.
    /// </summary>
    public override void OnModuleChanged(PlayModuleType module)
    {
    }

}
