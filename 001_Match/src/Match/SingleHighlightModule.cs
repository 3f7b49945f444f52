/*
 * Runs a match in which both teams are AI. The match simulator plays it out off-screen, and only
 * highlight at-bats are acted out on the field. On each batter admission the module steps the
 * simulator until it reports a highlight, an inning change or the game end. It then copies the
 * simulated count and batting order onto the live game and sets forced pitch and hit values
 * through gameForce, so the played at-bat reproduces the simulated result. inningChangeDirection
 * is shared by the BatterAdmission and ChangeInning handlers. It lets an inning change found while
 * simulating play the inning-change states and then return to batter admission without stepping
 * the simulator again.
 */
using UnityEngine;
using System;
using MATH = ActionMath;
using MATCH = Match.MatchUtility;

namespace Match
{
    public class SingleHighlightModule : SinglePlayModule
    {
        /// <summary>
        /// GetPlayTime returns these four values for ThrowEnd, Hold, Control and TurnEnd, and the
        /// handlers compare them against timer.Time.
        /// </summary>
        float	time_ThrowEnd = 1.0f;				// 스트라이크~수비수 글러브에 들어가기전 애니
        float	time_Hold = 2.0f;					// 견제에서의 대기 (컨트롤 스킵 안됨)
        float	time_Control = 2.0f;				// 수동조작 시간 (스킵 됨)
        float	time_TurnEnd = 0.6f;				// 타석 종료후 후처리 시간
		
		/// <summary>
		/// Goes up by one on each SetHighlight call and is printed as a two-digit sequence number,
		/// so the third highlight logs as No.03.
		/// </summary>
		private int					directionCount;

		/// <summary>
		/// Flag shared by OnEnterBatterAdmission, OnEnterChangeInning and OnExitChangeInning. Doing
		/// marks a pending inning change, BatterAdmission marks that the change-inning states are
		/// running on behalf of an admission, and Not clears it.
		/// </summary>
		private InningChangeSeq		inningChangeDirection;
		/// <summary>
		/// Counts simulator steps and is only ever increased here. Because the continue-game branch
		/// needs it to be zero, that branch can run on the first step only.
		/// </summary>
		private int					simulCount;

		/// <summary>
		/// True only when the data manager and its game loader both exist and the loader reports a
		/// continued game. A missing manager or loader gives false instead of throwing.
		/// </summary>
		bool isContinue
		{
			get
			{
				return Instance.dataMgr != null && Instance.dataMgr.gameLoader != null && Instance.dataMgr.gameLoader.isContinue;
			}
		}

		public SingleHighlightModule() { }

		/// <summary>
		/// Initialize the specified module with gamemanager.
		/// </summary>
		/// <param name="gm">Gm.</param>
		public override bool Initialize(GameManager gm)
		{
			// The base Initialize is not called, so SinglePlayModule's per-team control choice,
			// its SingleAIPlayCamera setup and its steal camera flag are all skipped. Both teams
			// are set to AI directly.
			Module.gameMgr = gm;

			Module.gameMgr.awayTeam.controlType = ControlType.AI;
			Module.gameMgr.homeTeam.controlType = ControlType.AI;

			// The state is moved to MatchInfo only while it is still zero, so a state set earlier
			// is kept.
			if( 0 == Module.gameMgr.GetGameState() )
			{
				Module.gameMgr.SetGameState(GameStateType.MatchInfo);
			}

			gameCamera.SetLock(false);

			if (0 == (int)gameInfo.playStyle)
			{
				GameKeeper.OnSend_INGAME_PLAYTYPE(PlayType.Highlight);
			}

			return	true;
		}

		public override void Destroy() { }

		/// <summary>
		/// 현재 모듈에 대한 타입
		/// </summary>
		override public PlayModuleType GetModuleType() { return	PlayModuleType.SingleHighlight; }

		/// <summary>
		/// 각 상태에서의 게임 속도를 리턴
		/// </summary>
		/// <returns>The time scale.</returns>
		protected override float CalcTimeScale(GameStateType state)
		{
			// Defense speed is the default for every state other than Ready2Hit, ThrowWait and
			// Throw.
			GameSpeedType		speedType = GameSpeedType.AutoPlay_Defense_Speed;
			switch (state)
			{
			case GameStateType.Ready2Hit:
			case GameStateType.ThrowWait:	speedType = GameSpeedType.AutoPlay_Speed;			break;
			case GameStateType.Throw:		speedType = GameSpeedType.AutoPlay_Throw_Speed;		break;
			}
			return	GameSpeedTBL.GetData(speedType);
		}

		/// <summary>
		/// 플레이 시간
		/// </summary>
		/// <returns>The play time.</returns>
		protected override float GetPlayTime(GameStateType state)
		{
			// The four short pauses use the fields above and the direction states read
			// IngameDirectionInfoTBL. Any other state falls back to the base play time.
			switch (state)
			{
			case GameStateType.ThrowEnd:		return	time_ThrowEnd;
			case GameStateType.Hold:			return	time_Hold;
			case GameStateType.Control:			return	time_Control;
			case GameStateType.TurnEnd:			return	time_TurnEnd;
			case GameStateType.HomeRun:			return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionHomerunTime);
			case GameStateType.Score:			return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionScoreTime);
			case GameStateType.ChangeInning:	return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangeInningTime);
			case GameStateType.ChangePlayer:	return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangePlayerTime);
			case GameStateType.Pause:			return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPauseTime);
			case GameStateType.GameEnd :		return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionGameEndTime);
			case GameStateType.GameExit:		return	IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionGameExitTime);
			}
			return	base.GetPlayTime( state );
		}

		/// <summary>
    	/// Raises the enter event.
    	/// </summary>
    	/// <param name="state">State.</param>
    	public override void OnEnter(GameStateType state) {	base.OnEnter(state); }
		/// <summary>
    	/// Raises the update event.
    	/// </summary>
    	/// <param name="state">State.</param>
    	public override void OnUpdate(GameStateType state) {	base.OnUpdate(state); }
		/// <summary>
    	/// Raises the exit event.
    	/// </summary>
    	/// <param name="state">State.</param>
    	public override void OnExit(GameStateType state) {	base.OnExit(state); }

		protected override void OnEnterMatchInfo()
		{
			base.OnEnterMatchInfo();
			// Starts the simulator that OnEnterBatterAdmission later steps with GameUpdate.
			Instance.matchSimulator.GameStart();
		}
		protected override void OnUpdateMatchInfo()
		{
			// Once the MatchInfo play time has passed, this goes to the away lineup highlight
			// instead of running the base update.
			if (GetPlayTime(GameStateType.MatchInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.HighlightAwayLineup);
			}
		}

		protected override void OnEnterBatterAdmission()
		{
			// The admission that follows an inning-change sequence skips simulation, because the
			// simulator was already stepped when the change was found. Only the flag is cleared
			// here.
			if (inningChangeDirection == InningChangeSeq.BatterAdmission)
			{
				inningChangeDirection	= InningChangeSeq.Not;
			}
			else
			{
				// Ends any forced values left from the previous highlight. SetHighlight restarts
				// the force only when a new highlight is found.
				Module.gameMgr.gameForce.End();

				MatchSimulator.HighlightSimulData		simulData = null;
				// Steps the simulator at most 1000 times per admission. If no highlight, game end
				// or null data appears within that limit, the current batter is admitted with the
				// force ended.
				for (int i = 0; i < 1000; ++i, ++simulCount)
				{
					// On the first step of a continued game nothing is simulated. If the current
					// batter's card matches the one GameSetting gives for this module type, a
					// random strike-zone pitch and a forced hit from GameSetting.FindHitBall are
					// prepared. The loop exits in either case.
					if (0 == simulCount && isContinue)
					{
						simulCount	+= 1;

						PlayModuleType			playModuleType	= Module.gameMgr.curModuleType;
						int						findBatterCardTID	= GameSetting.FindBatterCardTID(playModuleType.ToString());
						if (findBatterCardTID == attackTeam.curBatter.cardTID)
						{
							Module.gameMgr.gameForce.Reset();
							Module.gameMgr.gameForce.Start();
							Module.gameMgr.gameForce.pitchForce.isForcePitch	= true;
							Module.gameMgr.gameForce.pitchForce.pitchType		= pitcher.playerAttribute.GetRandomPitchType();
							Module.gameMgr.gameForce.pitchForce.pitchPosition	= MATCH.GetRandomStrikePitch();
							Module.gameMgr.gameForce.hitForce.isForceHit		= true;

							PlayModuleType		type	= Module.gameMgr.curModuleType;
							GameSetting.FindHitBall(type.ToString(),
								ref Module.gameMgr.gameForce.hitForce.hitPosition,
								ref Module.gameMgr.gameForce.hitForce.LHValue,
								ref Module.gameMgr.gameForce.hitForce.LRValue,
								ref Module.gameMgr.gameForce.hitForce.hitForce);
						}
						break;
					}
					SimulationTurnResult		result	= Instance.matchSimulator.GameUpdate();
					if (SimulationTurnResult._GAME_END == result)
					{
						Module.gameMgr.SetGameState(GameStateType.GameEnd);
						return;
					}
					// An inning change does not end the loop. The flag is set, runners are
					// cleared, and stepping continues until a highlight or the game end.
					if (SimulationTurnResult._INNING_CHANGE == result)
					{
						inningChangeDirection	= InningChangeSeq.Doing;
						runnerAIMgr.ClearRunner();
					}
					else
					if (SimulationTurnResult._HIGHLIGHT == result)
					{
						simulData	= Instance.matchSimulator.GetSimulationData();
						// Null data exits the loop with no highlight prepared and the force still
						// ended.
						if (null == simulData)
						{
							break;
						}
						// Loads the simulated batter index, pitch count and ball and strike counts
						// into the live game. SetHighlight then chooses forced values that match
						// the simulated situation.
						attackTeam.	SetBattingOrder(simulData.batterIndex);
						pitcher.	IncPitchCount(simulData.pitchingCount);
						gameInfo.	SetBallCount(simulData.ballCount);
						gameInfo.	SetStrikeCount(simulData.strikeCount);
						SetHighlight(simulData.situation);
						break;
					}
				}
			}

			// When an inning change was found, batter setup waits. The flag becomes
			// BatterAdmission and the change-inning states run first, then come back here, where
			// the first branch clears the flag.
			if (inningChangeDirection == InningChangeSeq.Doing)
			{
				inningChangeDirection	= InningChangeSeq.BatterAdmission;
				Module.gameMgr.SetGameState(GameStateType.ChangeInning, true);
			}
			else
			{
				// Checks the three runner slots from ePP_RUNNER_1B onward. If the incoming batter
				// object is also standing in one of them, that runner is destroyed and an error is
				// logged.
				for (int i = 0; i < 3; ++i)
				{
					if (playerMgr.GetPlayer((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_RUNNER_1B + i)) == batter)
					{
						runnerAIMgr.DestroyRunner((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_RUNNER_1B + i));
						Debug.LogError("하이라이트 타자 이상 현상.");
					}
				}

				gameInfo.					ClearPitchingData();
				playerMgr.					CreateBatter();
				GameRecorder.OnEnterAtBat(attackTeam.curBatter, defenseTeam.pitcher);
				Module.gameMgr.				OnReset();
				Module.gameMgr.				RefreshPlayerRecord();
				attackTeam.curBatter.		parameter.SetBool( "bLeft", attackTeam.curBatter.isLeftHand );

				// The highlight camera side follows the pitcher's throwing hand.
				SetCamera(pitcher.isLeftHand ? CameraType.HighlightLeftHandCamera : CameraType.HighlightRightHandCamera);
				gameSound.					StopCheer(0.0f);
				Module.gameMgr.				PlayCheer();
				// Plays the normal crowd loop and stops the full-count loop.
				SetEffectSound(EffectSoundType.CrowdIdle, EffectSoundType.CrowdIdleFullcount);

				defenseTeam.defenseForm.Reset();
				Module.gameMgr.AdjustDefenseFormation();

				FPSDisplay.pitcherOverall	= defenseTeam.pitcher.gameOverall;
				FPSDisplay.batterOverall	= attackTeam.curBatter.gameOverall;

				Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
			}
		}

		protected override void OnEnterReady2Hit()
		{
			Module.gameMgr.PlayCheer();

			SetCamera(pitcher.isLeftHand ? CameraType.HighlightLeftHandCamera : CameraType.HighlightRightHandCamera);
			// A full count is three balls and two strikes. For example, ballCount 3 with
			// strikeCount 2 switches to the full-count crowd sound, and any other count switches
			// back.
			if (2 == gameInfo.strikeCount && 3 == gameInfo.ballCount)
			{
				SetEffectSound(EffectSoundType.CrowdIdleFullcount, EffectSoundType.CrowdIdle);
			}
			else
			{
				SetEffectSound(EffectSoundType.CrowdIdle, EffectSoundType.CrowdIdleFullcount);
			}

			playerMgr.aiPlayerFunc.CalcRunnerLead();
			runnerAIMgr.gameState.OnEnterPitchAndSteal();

			ballMgr.CatchTheBall(defenseTeam.pitcher.model.throwHand);
			Module.gameMgr.defenseTeam.RefreshPitchAnalysisZone();

			gameInfo.predictionBoxSize	= aiFunc.CalcPredictionBoxSize();

			// 1루 Player 셋팅 완료
			dCoreManager.OnSetup1BPlayerReady();
		}

		protected override void OnUpdateReady2Hit()
		{
			// Replaces the base update. A random pitch TID is drawn from the pitcher's attributes,
			// and the state moves to ThrowWait on the first update without waiting for any input.
			gameInfo.	pitchTID	= defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
			Module.gameMgr.OnSelectPitchType();
			Module.gameMgr.SetGameState( GameStateType.ThrowWait );
		}

		protected override void OnEnterThrowStart()
		{
			base.OnEnterThrowStart();

			// With a forced hit, the AI swings without bunting at a 0.1 timing, and the hit
			// position is replaced by ballMgr.splineZeroPos. With no forced hit but a forced ball
			// or hit-by-pitch, the AI neither swings nor bunts.
			if (Module.gameMgr.gameForce.isActive)
			{
				if (Module.gameMgr.gameForce.hitForce.isForceHit)
				{
					gameInfo.aiBunt			= false;
					gameInfo.aiSwing		= true;
					gameInfo.aiHitTiming	= 0.1f;
					Module.gameMgr.gameForce.hitForce.hitPosition = ballMgr.splineZeroPos;
				}
				else
				{
					if (Module.gameMgr.gameForce.pitchForce.isBalls || Module.gameMgr.gameForce.pitchForce.isHitByPitch)
					{
						gameInfo.aiBunt		= false;
						gameInfo.aiSwing	= false;
					}
				}
			}
		}

		/// <summary>
		/// Replaces SinglePlayModule's turn end and does not call base. After the TurnEnd time,
		/// runners and the batting order advance. The next state is then GameEnd, or with three or
		/// more outs BatterAdmission when the next module is unset (zero) or is this module and
		/// ChangeInning otherwise. With fewer outs it is BatterAdmission for a new batter or
		/// Ready2Hit to continue the count.
		/// </summary>
		protected override void OnUpdateTurnEnd()
		{
			if (GetPlayTime(GameStateType.TurnEnd) < timer.Time)
			{
				timer.Active = false;

				runnerAIMgr.gameState.OnTurnEnd();

				if (gameInfo.IsNextBatter())
				{
					attackTeam.	OnNextBatter();
					attackTeam.	IncBattingOrder();
				}

				if (gameInfo.IsGameEnd())
				{
					Module.gameMgr.SetGameState(GameStateType.GameEnd);
				}
				else
				{
					if (2 < gameInfo.outCount)
					{
						if (0 == (int)Module.gameMgr.gameModule.nextModuleType ||
							Module.gameMgr.gameModule.nextModuleType == GetModuleType())
						{
							Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
						}
						else
						{
							Module.gameMgr.SetGameState(GameStateType.ChangeInning);
						}
					}
					else
					{
						if (gameInfo.IsNextBatter())
						{
							Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
						}
						else
						{
							Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
						}
					}
				}
			}
		}

		protected override void OnEnterChangeInning()
		{
			// Pitching data is cleared on every entry into this state.
			gameInfo.ClearPitchingData();

			// When the state is entered from turn end rather than from an admission, runners are
			// cleared, gameInfo advances the inning, the flag becomes Doing, and the state jumps
			// straight to ChangeInningEnd.
			if (inningChangeDirection != InningChangeSeq.BatterAdmission)
			{
				runnerAIMgr.ClearRunner();

				inningChangeDirection	= InningChangeSeq.Doing;

				gameInfo.ChangeInning();
				Module.gameMgr.SetGameState(GameStateType.ChangeInningEnd, true);
			}
		}

		protected override void OnUpdateChangeInning()
		{
			// The change-inning sequence started from batter admission waits for a fixed timer of
			// 2.0 before ChangeInningEnd.
			if (2.0f < timer.Time)
			{
				timer.Active	= false;
				Module.gameMgr.SetGameState(GameStateType.ChangeInningEnd);
			}
		}

		protected override void OnExitChangeInning()
		{
			// Only an inning change requested by OnEnterBatterAdmission rebuilds the field. The
			// manager switches innings, the ball resets, both teams' players are cleared, the
			// pitcher and defenders are recreated, and runners are reset.
			if (inningChangeDirection == InningChangeSeq.BatterAdmission)
			{
				Module.gameMgr.ChangeInning(gameInfo.inningType, false);

				ballMgr.Reset();

				attackTeam.	ClearPlayer();
				defenseTeam.ClearPlayer();

				playerMgr.	CreatePitcher();
				playerMgr.  CreateDefender();

				dCoreManager.SetupDefensePlayer();

				runnerAIMgr.Reset(true);

				// Runner slots 1B to 3B that still hold a runner after the reset are made active
				// again. Empty slots are skipped.
				for (int i = 0; i < 3; ++i)
				{
					RunnerAI	runnerAI	= runnerAIMgr.GetRunner((runnerIndex)((int)runnerIndex.Runner1B + i));
					if (null == runnerAI)
						continue;

					runnerAI.	player.SetActive(true);
				}
			}
		}

		/// <summary>
		/// 했던 하이라이트 연출 보유중 가장 비슷한 내용으로 선정
		/// </summary>
		private void SetHighlight(GameSituationType situation)
		{
			// Every highlight starts from a reset force. SetPitch gives each handled situation a
			// random pitch type at a random strike position.
			Module.gameMgr.gameForce.Reset();
			Module.gameMgr.gameForce.Start();

			switch (situation)
			{
			case GameSituationType.HIT:
			case GameSituationType.HIT_2B:
			case GameSituationType.HIT_3B:
			case GameSituationType.SF:
			case GameSituationType.SAC:
			case GameSituationType.SB:
			case GameSituationType.CS:
			case GameSituationType.GO:
			case GameSituationType.AO:
			case GameSituationType.TP:
				SetPitch();
				break;

			case GameSituationType.HR:
				{
					SetPitch();

					// Home run direction and height are drawn between table limits. The force
					// blends from the center force toward the side force by |LRValue| / 44, so an
					// LRValue of -22 gives 0.5, halfway between them. Lerp clamps the blend, so
					// values beyond 44 use the side force.
					float	LRvalueMin	= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunLRvalueMin);
					float	LRvalueMax	= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunLRvalueMax);
					float	LHvalueMin	= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunLHvalueMin);
					float	LHvalueMax	= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunLHvalueMax);
					float	LRForce		= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunLRForce);
					float	CenterForce	= HighlightHomerunDefineTBL.GetData(HighlightHomerunDefineType.HighlightHomerunCenterForce);

					Module.gameMgr.gameForce.hitForce.isForceHit	= true;
					Module.gameMgr.gameForce.hitForce.LRValue		= UnityEngine.Random.Range(LRvalueMin, LRvalueMax);
					Module.gameMgr.gameForce.hitForce.LHValue		= UnityEngine.Random.Range(LHvalueMin, LHvalueMax);
					Module.gameMgr.gameForce.hitForce.hitForce		= Mathf.Lerp(CenterForce, LRForce, Mathf.Abs(Module.gameMgr.gameForce.hitForce.LRValue / 44.0f));
				}
				break;

			case GameSituationType.BB:
				SetPitch();
				// A walk forces a ball and turns off the forced hit, which makes OnEnterThrowStart
				// have the AI take the pitch.
				Module.gameMgr.gameForce.pitchForce.isBalls		= true;
				Module.gameMgr.gameForce.hitForce.isForceHit	= false;
				break;

			case GameSituationType.HBP:
				SetPitch();
				Module.gameMgr.gameForce.pitchForce.isHitByPitch = true;
				Module.gameMgr.gameForce.hitForce.isForceHit	= false;
				// The hit-by-pitch x lands on the batter's side: between -0.5 and -0.6 for a
				// right-handed batter and between 0.5 and 0.6 for a left-handed one.
				Module.gameMgr.gameForce.pitchForce.pitchPosition.x = (!batter.isLeftHand)? UnityEngine.Random.Range(-0.5f, -0.6f) : UnityEngine.Random.Range(0.5f, 0.6f);
				break;

			case GameSituationType.SO:
				SetPitch();
				Module.gameMgr.gameForce.hitForce.isHitMiss		= true;
				// A strikeout marks a miss. The integer Random.Range(0, 2) returns 0 or 1, so the
				// forced swing set up in OnEnterThrowStart happens about half the time.
				Module.gameMgr.gameForce.hitForce.isForceHit	= (UnityEngine.Random.Range(0, 2) == 0);
				break;

			case GameSituationType.GDP:
				SetPitch();
				{
					// A double play takes its hit force, direction and height from a random
					// HighlightDefenseTBL row. With no row, only the forced pitch applies.
					HighlightDefenseData	data = HighlightDefenseTBL.GetRandomData();
					if (null != data)
					{
						Module.gameMgr.gameForce.hitForce.isForceHit	= true;
						Module.gameMgr.gameForce.hitForce.hitForce		= UnityEngine.Random.Range(data.HitForceMin, data.HitForceMax);
						Module.gameMgr.gameForce.hitForce.LRValue		= UnityEngine.Random.Range(data.LRValueMin , data.LRValueMax);
						Module.gameMgr.gameForce.hitForce.LHValue		= UnityEngine.Random.Range(data.LHValueMin , data.LHValueMax);
					}
				}
				break;

			default:
				// Any other situation ends the force, so the at-bat plays without forced values.
				Module.gameMgr.gameForce.End();
				break;
			}

			++directionCount;

			// Builds a log line with the sequence number, the clock in minutes and seconds, the
			// situation, the batter's name, the inning with its top or bottom marker, the strike,
			// ball and out counts, and the away and home scores.
			string		str		= string.Format(
				"No.{0} [{1}][{2}] {3} | {4}회{5}, {6}(S) {7}(B) {8}(O) | Score {9} : {10}",
				directionCount.	ToString("00"),
				System.DateTime.Now.ToString("mm:ss"),
				situation,
				attackTeam.curBatter.playerBase.name,
				gameInfo.inning,
				(InningType.Top == gameInfo.inningType ? "초" : "말"),
				gameInfo.strikeCount, gameInfo.ballCount, gameInfo.outCount,
				gameInfo.awayScore, gameInfo.homeScore);
			Debug.LogWarning( str );
		}
		/// <summary>
		/// 하이라이트 모드 투구
		/// </summary>
		private void SetPitch()
		{
			Module.gameMgr.gameForce.pitchForce.isForcePitch	= true;
			Module.gameMgr.gameForce.pitchForce.pitchType		= pitcher.playerAttribute.GetRandomPitchType();
			Module.gameMgr.gameForce.pitchForce.pitchPosition	= MATCH.GetRandomStrikePitch();
		}

		/// <summary>
		/// 하이라이트 모드 카메라 변경
		/// </summary>
		/// <param name="type">Type.</param>
		private void SetCamera(CameraType type)
		{
			gameCamera.ActiveCamera(type);
		}

		/// <summary>
		/// 하이라이트 모드 효과음 변경
		/// </summary>
		/// <param name="play">Play.</param>
		/// <param name="stop">Stop.</param>
		private void SetEffectSound(EffectSoundType play, EffectSoundType stop = EffectSoundType.Max)
		{
			// Max is the default that means there is no sound to stop. Any other value stops that
			// sound before play starts.
			if (stop != EffectSoundType.Max)
			{
				gameSound.StopSound(stop);
			}
			gameSound.PlaySound(play);
		}
	}
}
