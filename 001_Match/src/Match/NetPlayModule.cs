/*
 * Runs an online versus match from this client's side. Each game state's hooks run local timers,
 * and when a state's allotted time passes they usually report completion through the match
 * protocol rather than advance the state themselves. Initialize announces this player's status and
 * gives the player control of this client's team. OnUpdate also runs an idle timer that swaps in
 * the NetView module after a set time without touches. Hooks that check timer.Active clear it when
 * they fire, so they act once per timer run.
 */
using UnityEngine;

namespace Match
{
    public class NetPlayModule : BasePlayModule
    {
        /// <summary>
        /// Real seconds since the last touch, counted only in in-play states and compared in
        /// OnUpdate against VsUser_WatchGame_ConversionTime.
        /// </summary>
        private float touchTime;

        public NetPlayModule() : base()
        {
        }

        #region Properties

        /// <summary>
        /// Looked up from Instance on every access.
        /// </summary>
        private MatchProtocol matchProtocol { get { return Instance.matchProtocol; } }

        #endregion

        #region Base Interface

        /// <summary>
        /// Base setup runs first so that gameInfo, the camera and the teams exist. A matchStatus of
        /// Max sends Loading and shows the start-wait camera without touching control. Any other
        /// status sends Play and gives player control to whichever of the attack and defense teams
        /// is this client's, leaving the other team's control type as it was.
        /// </summary>
        public override bool Initialize(GameManager gm)
        {
            base.Initialize(gm);

            if (gameInfo.matchStatus == MatchStatus.Max)
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Loading);

                gameCamera.ActiveCamera(CameraType.GameStart_Wait_01, false, null);
            }
            else
            {
                matchProtocol.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Play);

                if (attackTeam.isMyTeam) {
                    attackTeam.controlType = ControlType.Player;
                }
                else {
                    defenseTeam.controlType = ControlType.Player;
                }
            }

            return true;
        }

        public override void Destroy()
        {
        }

        public override PlayModuleType GetModuleType()
        {
            return PlayModuleType.NetPlay;
        }

        /// <summary>
        /// Ready2Hit and ThrowWait use Versus_Speed, and Throw uses Versus_Throw_Speed. Every other
        /// state, including unlisted ones, falls back to Versus_Defense_Speed.
        /// </summary>
        protected override float CalcTimeScale(GameStateType state)
        {
            switch (state) {
            case GameStateType.Ready2Hit:
            case GameStateType.ThrowWait:
                return GameSpeedTBL.GetData(GameSpeedType.Versus_Speed);
            case GameStateType.Throw:
                return GameSpeedTBL.GetData(GameSpeedType.Versus_Throw_Speed);
            default:
                return GameSpeedTBL.GetData(GameSpeedType.Versus_Defense_Speed);
            }
        }

        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
            // Set after base.OnEnter, so the versus table value for the new state is the time
            // scale in effect when entry finishes.
            Time.timeScale = CalcTimeScale(state);
        }

        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);

            // Reads the manager's current state, not the argument. Intro, lineup and highlight
            // presentation states are excluded, so idle time only builds up during play.
            switch (Module.gameMgr.GetGameState()) {
            case GameStateType.None:
            case GameStateType.StartWait:
            case GameStateType.Wait:
            case GameStateType.MatchInfo:
            case GameStateType.StadiumInfo:
            case GameStateType.CasterInfo:
            case GameStateType.WeatherInfo:
            case GameStateType.PreviousInfo:
            case GameStateType.DefenseLineupInfo:
            case GameStateType.PitcherAdmission:
            case GameStateType.AttackLineupInfo:
            case GameStateType.MissionGamePlayInfo:
            case GameStateType.HighlightAwayLineup:
            case GameStateType.HighlightAwayPitcher:
            case GameStateType.HighlightHomeLineup:
            case GameStateType.HighlightHomePitcher:
                break;
            default:
                if (Input.touchCount > 0) {
                    touchTime = 0.0f;
                }

                // Worked example: with a conversion time of 30 at 60 frames per second, about 1800
                // frames without a touch pass before the switch to NetView. The count is zeroed
                // first.
                if (touchTime > IngameCommonTBL.GetData(IngameCommonData.VsUser_WatchGame_ConversionTime)) {
                    touchTime = 0.0f;
                    Module.gameMgr.ChangeModule(PlayModuleType.NetView, true);
                }
                else {
                    // Unscaled time keeps the idle limit in real seconds whatever Time.timeScale
                    // is set for the state.
                    touchTime += Time.unscaledDeltaTime;
                }
                break;
            }
        }

        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }
        #endregion

        #region Core System

        /// <summary>
        /// Fires once when the lineup play time passes. Without a mission it reports IntroComplete
        /// at once. With a mission it moves to MissionGamePlayInfo, which reports IntroComplete
        /// after its own play time.
        /// </summary>
        protected override void OnUpdateAttackLineupInfo()
        {
            if (timer.Active && GetPlayTime(GameStateType.AttackLineupInfo) < timer.Time) {
                timer.Active = false;

                if (!Instance.dataMgr.gameMission.isUseMission) {
                    matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
                }
                else {
                    Module.gameMgr.SetGameState(GameStateType.MissionGamePlayInfo);
                }
            }
        }

        protected override void OnEnterMissionGamePlayInfo()
        {
            if(!Instance.dataMgr.gameMission.isUseMission) {
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
            }
        }

        protected override void OnUpdateMissionGamePlayInfo()
        {
            if(GetPlayTime(GameStateType.MissionGamePlayInfo) < timer.Time) {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.IntroComplete);
            }
        }

        protected override void OnEnterBatterAdmission()
        {
            base.OnEnterBatterAdmission();
            gameInfo.ResetHoldCount();
        }

        protected override void OnUpdateBatterAdmission()
        {
            if (timer.Active && GetPlayTime(GameStateType.BatterAdmission) < timer.Time) {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.BatterAdmissionComplete);
            }
        }

        #region 1.前準備

        protected override void OnEnterReady2Hit()
        {
            // On entry the shared countdown starts at the full action limit, and SWITCH_DEFFORM is
            // sent after the base entry logic.
            base.OnEnterReady2Hit();

            float pitchTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = pitchTime;

            matchProtocol.OnSend_N_MATCH_SWITCH_DEFFORM();
        }

        protected override void OnUpdateReady2Hit()
        {
            // While paused, the method returns before pitchAndStealTime is updated and before any
            // timeout action.
            if (Module.gameMgr.gameInfo.pause) {
                return;
            }

            float pitchTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            // Remaining time is the limit minus elapsed time: for example, a 10-second limit with
            // timer.Time at 3.5 leaves 6.5.
            gameInfo.pitchAndStealTime = pitchTime - timer.Time;

            // The timeout applies only if no pitch has started. A locally controlled defense picks
            // a random pitch and fires OnPitch as if the user had pitched. Any other defense moves
            // the state to ThrowWait.
            if (!gameInfo.isPitchStart && timer.Active && pitchTime < timer.Time) {
                timer.Active = false;

                if (defenseTeam.isControl) {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                    gameInterface.ExeDelegate("OnPitch");
                }
                else {
                    Module.gameMgr.SetGameState(GameStateType.ThrowWait);
                }
            }
        }

        protected override void OnEnterThrowRelease()
        {
            base.OnEnterThrowRelease();

            float pitchTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = pitchTime;
        }

        /// <summary>
        /// Same countdown and timeout as Ready2Hit, except that base update logic runs before the
        /// pause check and the timeout fires OnPitchRelease.
        /// </summary>
        protected override void OnUpdateThrowRelease()
        {
            base.OnUpdateThrowRelease();

            if (Module.gameMgr.gameInfo.pause) {
                return;
            }

            float pitchTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_ActionLimitTime);
            gameInfo.pitchAndStealTime = pitchTime - timer.Time;

            if (!gameInfo.isPitchStart && timer.Active && pitchTime < timer.Time) {
                timer.Active = false;

                if (defenseTeam.isControl) {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                    gameInterface.ExeDelegate("OnPitchRelease");
                }
                else {
                    Module.gameMgr.SetGameState(GameStateType.ThrowWait);
                }
            }
        }

        protected override void OnEnterThrowWait()
        {
            base.OnEnterThrowWait();
        }

        protected override void OnUpdateThrowWait()
        {
            // Each side run here by a player or the AI reports it is ready. An AI defense picks a
            // random pitch first, so a pitch type is set before PITCHER_COMPLETE goes out. A
            // client running both sides sends both messages.
            timer.Active = false;
            if (defenseTeam.isControl || defenseTeam.isAI) {
                if (defenseTeam.isAI) {
                    gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
                    Module.gameMgr.OnSelectPitchType();
                }

                matchProtocol.OnSend_N_MATCH_PREPARE2THROW_PITCHER_COMPLETE();
            }

            if (attackTeam.isControl || attackTeam.isAI) {
                matchProtocol.OnSend_N_MATCH_PREPARE2THROW_BATTER_COMPLETE();
            }
        }

        #endregion

        protected override void OnEnterHit()
        {
            base.OnEnterHit();

            //攻撃側がヒットした場合
            if (attackTeam.isControl)
            {
                Instance.matchProtocol.OnSend_N_MATCH_HIT(); //敵守備側へヒットした事を通知
            }
        }

        #region 4.1球終了

        protected override void OnEnterThrowEnd()
        {
            base.OnEnterThrowEnd();

            // Only a client running the attack side flags isAttackThrowEnd and sends THROWEND. A
            // pending steal is then passed to the defense core manager.
            if (attackTeam.isControl || attackTeam.isAI) {
                gameInfo.isAttackThrowEnd = true;
                matchProtocol.OnSend_N_MATCH_THROWEND();
            }

            if (gameInfo.isSteal) {
                Module.gameMgr.defenseCoreMgr.OnSteal();
            }
        }

        protected override void OnUpdateThrowEnd()
        {
            // A steal in progress holds the pitch open until three outs are made. After that the
            // method waits out ThrowEnd's play time and then reports InPlayEnd.
            if (gameInfo.isSteal && gameInfo.outCount < 3) {
                return;
            }

            if (timer.Time < GetPlayTime(GameStateType.ThrowEnd)) {
                return;
            }

            timer.Active = false;
            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
        }
        #endregion

        #region 5.ターン終了
        protected override void OnEnterTurnEnd()
        {
            base.OnEnterTurnEnd();
            matchProtocol.OnSend_N_MATCH_SITUATION();
            Module.gameMgr.sendSituation.Destroy();
        }
        protected override void OnUpdateTurnEnd()
        {
            if(GetPlayTime(GameStateType.TurnEnd) < timer.Time) {
                timer.Active = false;
                // The user's play pattern is sent before TurnEndComplete.
                matchProtocol.OnSend_N_MATCH_PLAYPATTERN(Module.gameMgr.userPlayPattern);
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.TurnEndComplete);
            }
        }

        protected override void OnExitTurnEnd()
        {
            base.OnExitTurnEnd();

            // On leaving TurnEnd, either team that is run by AI while its match player status is
            // Play goes back to player control, and this client stops being mainClient.
            if (defenseTeam.isAI && defenseTeam.matchPlayerState == MatchPlayerStatus.Play) {
                Module.gameMgr.gameInfo.mainClient = false;
                defenseTeam.controlType = ControlType.Player;
            }
            if (attackTeam.isAI && attackTeam.matchPlayerState == MatchPlayerStatus.Play) {
                Module.gameMgr.gameInfo.mainClient = false;
                attackTeam.controlType = ControlType.Player;
            }
        }
        #endregion

        #region 比赛结果
        protected override void OnUpdateControl()
        {
            // The timer is held at 0 until turn end is allowed, so Control's play time counts only
            // from the moment IsEnabledTurnEnd turns true. It then reports InPlayEnd and moves
            // locally to ControlEnd.
            if(!IsEnabledTurnEnd()) {
                timer.Time = 0.0f;
                return;
            }

            if(GetPlayTime(GameStateType.Control) < timer.Time) {
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
                Module.gameMgr.SetGameState(GameStateType.ControlEnd);
            }
        }

        protected override void OnUpdateHomeRun()
        {
            if (GetPlayTime(GameStateType.HomeRun) < timer.Time) {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.InPlayEnd);
            }
        }

        protected override void OnUpdateScore()
        {
            if(GetPlayTime(GameStateType.Score) < timer.Time) {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ScoreComplete);
            }
        }

        /// <summary>
        /// Left empty, so the base entry handling for ChangeInningEnd does not run in network play.
        /// </summary>
        protected override void OnEnterChangeInningEnd()
        {
        }

        protected override void OnUpdateChangeInningEnd()
        {
            // Reports ChangeInningComplete on the first update, with no wait.
            timer.Active = false;
            matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangeInningComplete);
        }

        protected override void OnEnterChangePlayer()
        {
            // Situation is sent and sendSituation destroyed on entry, as at TurnEnd.
            // ChangePlayerComplete follows after the state's play time.
            base.OnEnterChangePlayer();
            matchProtocol.OnSend_N_MATCH_SITUATION();
            Module.gameMgr.sendSituation.Destroy();
        }

        protected override void OnUpdateChangePlayer()
        {
            if (GetPlayTime(GameStateType.ChangePlayer) < timer.Time) {
                timer.Active = false;
                matchProtocol.OnSend_N_MATCH_STATUS(MatchStatus.ChangePlayerComplete);
            }
        }
        #endregion

        protected override void OnEnterGameExit()
        {
            base.OnEnterGameExit();
        }

        #region Pause
        protected override void OnEnterPause()
        {
            base.OnEnterPause();
        }

        protected override void OnUpdatePause()
        {
            base.OnUpdatePause();

            // changePlayerTime is the substitute time minus elapsed time: for example, 20 with 12
            // elapsed shows 8. When time runs out, only the client that paused sends the unpause,
            // passing whether the away team is this client's.
            var penalty = IngameCommonTBL.GetData(IngameCommonData.VsUser_SubstituteTime);
            gameInfo.changePlayerTime = penalty - timer.Time;

            if (penalty < timer.Time) {
                timer.Active = false;

                if (gameInfo.isMyPause) {
                    matchProtocol.OnSend_N_MATCH_PAUSE(false, Module.gameMgr.awayTeam.isMyTeam);
                }
            }
        }
        #endregion
        #endregion
    }
}
