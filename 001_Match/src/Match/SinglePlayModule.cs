/*
 * Runs a normal single-player match. Each team is player-controlled when it is the local team and
 * AI otherwise. Timed state handlers move each at-bat from BatterAdmission through Ready2Hit,
 * ThrowWait and ThrowStart, then through ThrowEnd or Control and Score, to TurnEnd. Replay
 * recording wraps each at-bat: it starts on entering Ready2Hit, records steal, pitch and hit
 * events, and ends on entering TurnEnd. The highlight and view modules derive from this class and
 * change its initialization, speeds and handlers.
 */
using UnityEngine;
using MATH = ActionMath;
using MATCH = Match.MatchUtility;

namespace Match
{
    public class SinglePlayModule : BasePlayModule
    {
		public SinglePlayModule() { }

		/// <summary>
		/// Initialize the specified module with gamemanager.
		/// </summary>
		/// <param name="gm">Gm.</param>
		public override bool Initialize(GameManager gm)
		{
			// Base initialization runs first, and control types are then assigned from isMyTeam.
			base.Initialize(gm);

			if (Module.gameMgr.awayTeam.isMyTeam)
			{
				Module.gameMgr.awayTeam.controlType = ControlType.Player;
			}
			else
			{
				Module.gameMgr.awayTeam.controlType = ControlType.AI;
			}

			if (Module.gameMgr.homeTeam.isMyTeam)
			{
				Module.gameMgr.homeTeam.controlType = ControlType.Player;
			}
			else
			{
				Module.gameMgr.homeTeam.controlType = ControlType.AI;
			}

			if( 0 == Module.gameMgr.GetGameState() )
			{
				Module.gameMgr.SetGameState(GameStateType.MatchInfo);
			}

			gameCamera.SetLock(false);

			gameCamera.ActiveCamera(CameraType.SingleAIPlayCamera);
			enableStealCam	= true;

			// 멀티인 경우 보낸다.
			if (0 == (int)gameInfo.playStyle)
			{
				GameKeeper.OnSend_INGAME_PLAYTYPE(PlayType.Play);
			}

			return	true;
		}
		public override void Destroy()
		{
			base.Destroy();
		}
        
		/// <summary>
		/// 현재 모듈에 대한 타입
		/// </summary>
		override public PlayModuleType GetModuleType() { return PlayModuleType.SinglePlay; }

        /// <summary>
        /// 각 상태에서의 게임 속도를 리턴
        /// </summary>
        /// <returns>The time scale.</returns>
        protected override float CalcTimeScale(GameStateType state)
        {
			// Manual-play speeds per state. Every state outside Ready2Hit, ThrowWait and Throw
			// uses the defense speed.
			switch (state)
			{
			case GameStateType.Ready2Hit:
			case GameStateType.ThrowWait:	return	GameSpeedTBL.GetData( GameSpeedType.ManualPlay_Speed );
			case GameStateType.Throw:		return	GameSpeedTBL.GetData( GameSpeedType.ManualPlay_Throw_Speed );
			default:						return	GameSpeedTBL.GetData( GameSpeedType.ManualPlay_Defense_Speed );
			}
        }

        /// <summary>
        /// Raises the enter event.
        /// </summary>
        /// <param name="state">State.</param>
        public override void OnEnter(GameStateType state)
        {
            base.OnEnter(state);
        }

        /// <summary>
        /// Raises the update event.
        /// </summary>
        /// <param name="state">State.</param>
        public override void OnUpdate(GameStateType state)
        {
            base.OnUpdate(state);
        }

        /// <summary>
        /// Raises the exit event.
        /// </summary>
        /// <param name="state">State.</param>
        public override void OnExit(GameStateType state)
        {
            base.OnExit(state);
        }

		/// <summary>
		/// 멀티
		/// </summary>
		protected override void OnUpdateDefenseLineupInfo()
		{
			// Once the lineup display time passes, the timer stops and the pitcher entrance
			// follows.
			if (GetPlayTime(GameStateType.DefenseLineupInfo) < timer.Time)
			{
				timer.Active	= false;
				Module.gameMgr.SetGameState(GameStateType.PitcherAdmission);
			}
		}
		/// <summary>
		/// 멀티
		/// </summary>
		protected override void OnEnterBatterAdmission()
		{
			base.OnEnterBatterAdmission();
		}
		/// <summary>
		/// 멀티
		/// </summary>
		protected override void OnUpdateBatterAdmission()
		{
			if (GetPlayTime(GameStateType.BatterAdmission) < timer.Time)
			{
				timer.Active	= false;
				Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
			}
		}

		protected override void OnEnterReady2Hit()
		{
			base.OnEnterReady2Hit();
			replayExport.RecordStart();
		}
		protected override void OnUpdateReady2Hit()
		{
			base.OnUpdateReady2Hit();

			// Returns while the defense team is controlled or while pitchTID is below 100000. Only
			// an AI attacking team moves on to ThrowWait from here.
			if (defenseTeam.isControl)	return;
			if (gameInfo.pitchTID < 100000)	return;

			if (attackTeam.isAI)
			{
				Module.gameMgr.SetGameState( GameStateType.ThrowWait );
			}
		}
		protected override void OnUpdateThrowWait()
		{
			base.OnUpdateThrowWait();

			// A hold base other than Max makes the defense core hold at that base and enters Hold.
			// Otherwise the pitch starts.
			if (gameInfo.holdBase != BaseType.Max)
			{
				switch (gameInfo.holdBase)
				{
				case BaseType.Base_1:			Module.gameMgr.defenseCoreMgr.OnHold( DEFENSE_ACTION_BASE.Base1 );	break;
				case BaseType.Base_2:			Module.gameMgr.defenseCoreMgr.OnHold( DEFENSE_ACTION_BASE.Base2 );	break;
				case BaseType.Base_3:			Module.gameMgr.defenseCoreMgr.OnHold( DEFENSE_ACTION_BASE.Base3 );	break;
				}

				Module.gameMgr.SetGameState(GameStateType.Hold);
			}
			else
			{
				Module.gameMgr.SetGameState(GameStateType.ThrowStart);
			}
		}

		protected override void OnUpdateThrowRelease()
		{
			// Both branches go back to ThrowWait. Only a defense that is the local team and not AI
			// stays in ThrowRelease.
			if (defenseTeam.isAI)
			{
				Module.gameMgr.SetGameState(GameStateType.ThrowWait, true);
			}
			else if (!defenseTeam.isMyTeam)
			{
				Module.gameMgr.SetGameState(GameStateType.ThrowWait, true);
			}
		}

		protected override void OnEnterThrowStart()
		{
			base.OnEnterThrowStart();

			replayExport.InsertRecord_Steal();

			replayExport.InsertRecord_Pitch();
		}
		protected override void OnEnterThrow()
		{
			base.OnEnterThrow();

			gameInfo.isAttackThrowEnd = true;
		}

		protected override void OnUpdateThrowEnd()
		{
			// Waits while a steal is under way with fewer than three outs, and then until the
			// ThrowEnd play time passes. Afterwards scoring runners lead to Score and no scorers
			// lead to TurnEnd.
			if (gameInfo.stealInfo.isStealState && gameInfo.outCount < 3)
			{
				return;
			}

			if (timer.Time < GetPlayTime(GameStateType.ThrowEnd))
			{
				return;
			}


			timer.Active	= false;

			if (0 < runnerAIMgr.GetRunnerCount(runnerCountType.score))
			{
				Module.gameMgr.SetGameState(GameStateType.Score);
			}
			else
			{
				Module.gameMgr.SetGameState(GameStateType.TurnEnd);
			}
		}

		protected override void OnEnterHit()
		{
			base.OnEnterHit();
			replayExport.InsertRecord_Hit();
		}

		protected override void OnEnterTurnEnd()
		{
			base.OnEnterTurnEnd();
			replayExport.RecordEnd();
		}
		/// <summary>
		/// 타석 종료
		/// </summary>
		protected override void OnUpdateTurnEnd()
		{
			// The base update runs first and this branch then picks the next state. Unlike the
			// highlight module, three or more outs always lead to ChangeInning here.
			base.OnUpdateTurnEnd();
			if (GetPlayTime(GameStateType.TurnEnd) < timer.Time)
			{
				timer.Active = false;
				
				runnerAIMgr.gameState.OnTurnEnd();

                if (gameInfo.IsNextBatter())
                {
                    attackTeam.OnNextBatter();
                    attackTeam.IncBattingOrder();
                }

                if (gameInfo.IsGameEnd())
				{
					Module.gameMgr.SetGameState(GameStateType.GameEnd);
				}
				else if (2 < gameInfo.outCount)
				{
					Module.gameMgr.SetGameState(GameStateType.ChangeInning);
				}
				else if (gameInfo.IsNextBatter())
				{
					Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
				}
				else
				{
					Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
				}
			}
		}

		protected override void OnUpdateControl()
		{
			base.OnUpdateControl();

			// While turn end is not allowed, the timer is held at zero, so Control time counts
			// only from the moment it becomes allowed.
			if (!IsEnabledTurnEnd())
			{
				timer.Time = 0.0f;
				return;
			}
			if (GetPlayTime(GameStateType.Control) < timer.Time)
			{
				timer.Active	= false;

				if (runnerAIMgr.GetRunnerCount(runnerCountType.score) > 0)
				{
					Module.gameMgr.SetGameState(GameStateType.Score);
				}
				else
				{
					Module.gameMgr.SetGameState(GameStateType.TurnEnd);
				}
			}
		}
		/// <summary>
		/// 홈런
		/// </summary>
		protected override void OnUpdateHomeRun()
		{
			base.OnUpdateHomeRun();
			if (GetPlayTime(GameStateType.HomeRun) < timer.Time)
			{
				timer.Active	= false;
				Module.gameMgr.SetGameState(GameStateType.Score);
			}
		}
		/// <summary>
		/// 득점
		/// </summary>
		protected override void OnEnterScore()
		{
			base.OnEnterScore();

			// All scoring runners are added to the score. Runs batted in are credited only while
			// fewer than two runners count as dead.
			int		runner		= runnerAIMgr.GetRunnerCount(runnerCountType.score);
			gameInfo.	AddScore(runner, InningType.Max);

			if (Module.gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.dead) < 2)
			{
				GameRecorder.OnRunsBattedIn(attackTeam.curBatter, runner);
			}
		}
		/// <summary>
		/// 득점
		/// </summary>
		protected override void OnUpdateScore()
		{
			base.OnUpdateScore();
			if (GetPlayTime(GameStateType.Score) < timer.Time)
			{
				timer.Active	= false;
				Module.gameMgr.SetGameState(GameStateType.TurnEnd);
			}
		}

		/// <summary>
		/// 멀티
		/// </summary>
		protected override void OnEnterChangeInningEnd()
		{
			base.OnEnterChangeInningEnd();
			GameKeeper.OnSend_INGAME_INNING_CHANGE();
		}
		/// <summary>
		/// 멀티
		/// </summary>
		protected override void OnUpdateChangeInningEnd()
		{
			base.OnUpdateChangeInningEnd();

			// Stays in ChangeInningEnd while GameKeeper pauses the inning change, then moves to
			// BatterAdmission.
			if (GameKeeper.IsPauseInningChange())
			{
				return;
			}

			timer.Active	= false;
			Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
		}
	}
}
