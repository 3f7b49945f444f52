/*
 * Spectator mode for an online match. It reuses NetPlayModule's flow but hands both teams to the
 * AI. In most overridden timed states only the client flagged mainClient advances the state or
 * sends a report, so other viewers just follow. Initialize runs the NetPlayModule setup first and
 * then replaces its status and control choices.
 */
using UnityEngine;

namespace Match
{
    public class NetViewModule : NetPlayModule
    {
        public NetViewModule() : base()
        {
        }

        #region Properties

        private MatchProtocol matchProtocol { get { return Instance.matchProtocol; } }
        #endregion

        #region Base Interface

        public override bool Initialize(GameManager gm)
        {
            // Base Initialize has already sent Loading or Play and may have given player control
            // to this client's team. The View status and AI control for both teams come afterwards
            // so that they replace those choices.
            base.Initialize(gm);

            if (gameInfo.matchStatus == MatchStatus.Max) {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Loading);

                gameCamera.ActiveCamera(CameraType.GameStart_Wait_01, false, null);
            }
            else {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.View);

                //観戦モードなのでControlTypeをAIに変更
                Module.gameMgr.awayTeam.controlType = ControlType.AI;
                Module.gameMgr.homeTeam.controlType = ControlType.AI;
            }

            return true;
        }

        public override void Destroy()
        {
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.NetView;
        }

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
            Time.timeScale = CalcTimeScale(state);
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

        protected override void OnUpdateAttackLineupInfo()
        {
            // This and the gated overrides below run the NetPlayModule logic only on mainClient;
            // other viewers do nothing in that update.
            if (gameInfo.mainClient) {
                base.OnUpdateAttackLineupInfo();
            }
        }

        protected override void OnUpdateReady2Hit()
        {
            // The main client skips the pitch countdown. It picks a random pitch for the defense
            // and moves to ThrowWait on the first update.
            if (gameInfo.mainClient) {
                timer.Active = false;
                gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                Module.gameMgr.OnSelectPitchType();
                Module.gameMgr.SetGameState(GameStateType.ThrowWait);
            }
        }

        protected override void OnUpdateThrowEnd()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateThrowEnd();
            }
        }

        protected override void OnUpdateTurnEnd()
        {
            if(gameInfo.mainClient) {
                base.OnUpdateTurnEnd();
            }
        }

        protected override void OnUpdateControl()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateControl();
            }
        }

        protected override void OnUpdateHomeRun()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateHomeRun();
            }
        }

        protected override void OnUpdateScore()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateScore();
            }
        }

        protected override void OnUpdateChangeInningEnd()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateChangeInningEnd();
            }
        }

        protected override void OnUpdateChangePlayer()
        {
            if (gameInfo.mainClient) {
                base.OnUpdateChangePlayer();
            }
        }

        protected override void OnUpdatePause()
        {
            // Base pause logic is not called. Every viewer updates the countdown, and the main
            // client sends the unpause on each update without waiting for the substitute time.
            var penalty = IngameCommonTBL.GetData(IngameCommonData.VsUser_SubstituteTime);
            gameInfo.changePlayerTime = penalty - timer.Time;

            if (gameInfo.mainClient) {
                matchProtocol.OnSend_N_MATCH_PAUSE(false, Module.gameMgr.awayTeam.isMyTeam);
            }
        }
        #endregion
    }
}
