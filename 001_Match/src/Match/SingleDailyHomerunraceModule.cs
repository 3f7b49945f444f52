/*
 * Home run race variant of single play. It skips the match intro and loops from Ready2Hit through
 * Hit and TurnEnd back to Ready2Hit, resetting play state and results between swings. Empty
 * overrides suppress the base Hit entry and exit and the TurnEnd update and exit.
 */
using UnityEngine;

namespace Match
{
    public class SingleDailyHomerunraceModule : SinglePlayModule
    {
        public SingleDailyHomerunraceModule() : base()
        {
        }

        #region Base Interface

        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);
            return true;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.SingleDailyHomerunRace;
        }

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }
        #endregion

        #region Core System
        protected override void OnEnterMatchInfo()
        {
            // Pitcher, defenders and batter are created first, then defense setup and the status
            // refresh run, and the state jumps straight to Ready2Hit without the intro states.
            playerMgr.CreatePitcher();
            playerMgr.CreateDefender();
            playerMgr.CreateBatter();
            dCoreManager.SetupDefensePlayer();
            Module.gameMgr.RefreshPlayerStatus();
            Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
        }

        protected override void OnEnterHit()
        {
        }

        protected override void OnUpdateHit()
        {
            // Fixed 2-second hold on the timer after a hit before resetting and moving to TurnEnd.
            if(2.0f < timer.Time) {
                Module.gameMgr.OnReset();
                gameInfo.ResetResult();
                Module.gameMgr.SetGameState(GameStateType.TurnEnd);
            }
        }

        protected override void OnExitHit()
        {
        }

        protected override void OnEnterTurnEnd()
        {
            // TurnEnd resets again on entry and returns at once to Ready2Hit, so there is no
            // turn-end wait.
            Module.gameMgr.OnReset();
            gameInfo.ResetResult();
            Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
        }

        protected override void OnUpdateTurnEnd()
        {
        }

        protected override void OnExitTurnEnd()
        {
        }
        #endregion
    }
}
