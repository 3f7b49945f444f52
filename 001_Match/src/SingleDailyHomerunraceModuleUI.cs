/*
 * Module UI for the SingleDailyHomerunRace mode. Initialize turns on only the game-play UI with
 * batter, display and action play controls. Each state entry is forwarded to sceneUI and then runs
 * ReadyPlayer, so every new state re-hides the players not used in this mode. Update and Exit only
 * forward the state, and Destroy clears the game state UI and hides everything.
 */
using Match;
using UnityEngine;

// 홈런레이스 모드

public class SingleDailyHomerunraceModuleUI : Match.ModuleUI
{
    #region 초기화
    public SingleDailyHomerunraceModuleUI()
    {
        sceneUI = null;
    }

    public SingleDailyHomerunraceModuleUI(GamePlaySceneUI sUI)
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
        return PlayModuleType.SingleDailyHomerunRace;
    }

    public override bool Initialize()
    {
        sceneUI.ActiveGamePlayUI();

        sceneUI.ActiveBatterControl();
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

        // ReadyPlayer runs after sceneUI.OnEnter, so it overrides any visibility that call set.
        ReadyPlayer();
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

    /// <summary>
    /// Hides every fielder except the pitcher and catcher, every attack-team batter except the one
    /// in the batter role, and the first, second and third base judges.
    /// </summary>
    void ReadyPlayer()
    {
        foreach (var pair in sceneUI.defenseTeam.defender )
        {
            if ( pair.Key == PlayerPosition.P || pair.Key == PlayerPosition.C )
                continue;

            pair.Value.SetActive(false);
        }

        foreach ( var item in sceneUI.attackTeam.batters )
        {
            // Null batter slots are skipped, and the player currently in the batter role stays
            // visible.
            if (null == item || item.playerRole == E_PLAYER_POSITION.ePP_BATTER )
                continue;

            item.SetActive(false);
        }

        {
            // Each judge lookup is used directly, so all three base judges must exist in judgeMgr.
            Match.Judge judge1B = Match.Instance.gameMgr.judgeMgr.GetJudge(E_PLAYER_POSITION.ePP_JUDGE_1B);
            judge1B.playerObject.SetActive(false);
        }
        {
            Match.Judge judge2B = Match.Instance.gameMgr.judgeMgr.GetJudge(E_PLAYER_POSITION.ePP_JUDGE_2B);
            judge2B.playerObject.SetActive(false);
        }
        {
            Match.Judge judge3B = Match.Instance.gameMgr.judgeMgr.GetJudge(E_PLAYER_POSITION.ePP_JUDGE_3B);
            judge3B.playerObject.SetActive(false);
        }
    }

}
