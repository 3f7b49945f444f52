/*
 * Holds the current and queued game phase. SetState queues a phase, and FixedUpdate ticks the game
 * module, then applies the queued phase: it exits the old phase in module and UI, runs the inning
 * or turn-end hooks, and enters the new one.
 */
using UnityEngine;


namespace Match
{
    public class GameState
    {
        public GameState(GameManager gm)
        {
            gameMgr = gm;
            state = GameStateType.None;
            nextState = GameStateType.None;
        }

        GameManager gameMgr { get; set; }

        public GameStateType state { get; private set; }

        public GameStateType nextState { get; private set; }

        public void SetState(GameStateType type, bool force = false)
        {
            // A second request before the next fixed step replaces the first, and only a warning
            // is logged.
            if (nextState != GameStateType.None)
            {
                Debug.LogWarning("Already Change GameState : " + nextState);
            }
            nextState = type;
            // With force, the switch happens at once instead of at FixedUpdate.
            if (force)
            {
                OnNextState();
            }
        }

        private void OnNextState()
        {
            if (nextState == GameStateType.None) return;
            if (state != nextState)
            {
                gameMgr.gameModule.Exit(state);
                gameMgr.gameModuleUI.Exit(state);

                //ターン切り替え時
                if (nextState == GameStateType.ChangeInning)
                {
                    gameMgr.gameModule.OnChangeInning();
                }
                //次シーンに移行
                if (state == GameStateType.TurnEnd)
                {
                    // Runs on leaving TurnEnd, because state still holds the old phase here.
                    gameMgr.gameModule.OnChange();
                    gameMgr.gameModuleUI.Change(gameMgr.gameModule.nextModuleType, true, nextState);
                }
                state = nextState;
            }
            else
            {
                Debug.LogWarning("Same GameState : " + state);
            }
            // Enter runs even when the phase is unchanged, so the same phase is entered again.
            nextState = GameStateType.None;
            gameMgr.gameModule.Enter(state);
            gameMgr.gameModuleUI.Enter(state);
        }

        public void Update()
        {
            gameMgr.gameModuleUI.Update(state);
        }

        //固定刻みで呼ばれる
        public void FixedUpdate()
        {
            gameMgr.gameModule.Update(state);
            OnNextState();
        }
    }
}
