/*
 * Runs one baseball match as a state machine: the game state machine calls OnEnter, OnUpdate and
 * OnExit with the current GameStateType, and each one dispatches to a per-state virtual handler
 * that subclasses can override. The handlers read and write shared match state through gameInfo
 * and through managers reached via Module.gameMgr on every access. Timed states move themselves on
 * by comparing the shared timer with GetPlayTime and calling SetGameState. The intro runs
 * MatchInfo through StadiumInfo, CasterInfo, WeatherInfo, PreviousInfo, DefenseLineupInfo,
 * PitcherAdmission and AttackLineupInfo to BatterAdmission, and a pitch runs Ready2Hit,
 * ThrowStart, Throw, then Hit or ThrowEnd/ThrowWildPitch, then Control and TurnEnd. On TurnEnd,
 * private OnRecording helpers turn the turn's outcome into recorder events and a replay clip type.
 */
using UnityEngine;

namespace Match
{
	/// <summary>
	/// Base play module: GetModuleType reports PlayModuleType.None and CalcTimeScale returns 1, so
	/// subclasses change behaviour by overriding the per-state On* handlers.
	/// </summary>
	public class BasePlayModule : Module
	{
		//! 시전 시간
		protected const float stealTime = 2f;
		/// <summary>
		/// Seconds that OnUpdateHit holds a home run whose impactDistance does not exceed
		/// bigHomerunDistance before it starts the rewind and leaves the Hit state.
		/// </summary>
		protected const float HitHomerunDelayTime = 1f;

		/// <summary>
		/// Shared by every state: OnEnter sets it active, OnUpdate adds delta time only while it is
		/// active, and the timed handlers compare timer.Time with GetPlayTime. A handler that sets
		/// Active to false stops both the clock and all further OnUpdate dispatch until the next
		/// OnEnter.
		/// </summary>
		protected CustomTimer timer = new CustomTimer();

		public BasePlayModule() { }
		/// <summary>
		/// These accessors re-read Module.gameMgr on every use, so after an inning change or a
		/// player change they return whichever team, pitcher or batter the manager currently holds;
		/// pitcher and batter resolve through defenseTeam and attackTeam each time.
		/// </summary>
		protected GameInfo gameInfo { get { return Module.gameMgr.gameInfo; } }
		protected GameSound gameSound { get { return Module.gameMgr.gameSound; } }
		protected GameCamera gameCamera { get { return Module.gameMgr.gameCamera; } }
		protected GameDirection gameDirection { get { return Module.gameMgr.gameDirection; } }
		protected GameInterface gameInterface { get { return Module.gameMgr.gameInterface; } }
		protected Team defenseTeam { get { return Module.gameMgr.defenseTeam; } }
		protected Team attackTeam { get { return Module.gameMgr.attackTeam; } }
		protected Player pitcher { get { return defenseTeam.pitcher; } }
		protected Player batter { get { return attackTeam.curBatter; } }
		protected BallManager ballMgr { get { return Module.gameMgr.ballMgr; } }
		protected AIPlayerFunction aiFunc { get { return Module.gameMgr.aiPlayerFunc; } }
		protected PlayerManager playerMgr { get { return Module.gameMgr.playerMgr; } }
		protected OffenceManager runnerAIMgr { get { return Module.gameMgr.runnerAIMgr; } }
		protected DCoreManager dCoreManager { get { return Module.gameMgr.defenseCoreMgr; } }

		/// <summary>
		/// Comes from Instance.dataMgr instead of gameMgr; OnEnterGameEnd fills it with GatherBy at
		/// the end of the match.
		/// </summary>
		protected GameResult gameResult { get { return Instance.dataMgr.gameResult; } }

		public ReplayExporter replayExport { get { return DataCenter.Inst.replayMgr.replayExport; } }

		/// <summary>
		/// Set to true when a steal or wild pitch moves play into Control (ThrowEnd,
		/// ThrowWildPitch, Hold). IsEnabledTurnEnd uses it up once to switch to the Steal_Defense
		/// camera.
		/// </summary>
		protected bool enableStealCam { get; set; }

		/// <summary>
		/// Always reports success once the base Module has initialized with the given manager.
		/// </summary>
		public override bool Initialize(GameManager gm)
		{
			base.Initialize(gm);
			return true;
		}

		public override void Destroy() { }

		public override PlayModuleType GetModuleType() { return PlayModuleType.None; }

		/// <summary>
		/// Normal speed for every state; OnEnter only uses it when the 3X speed setting is off.
		/// </summary>
		protected override float CalcTimeScale(GameStateType state) { return 1f; }

		/// <summary>
		/// Returns how many seconds a state lasts before its update handler moves on. Most values
		/// are read from IngameDirectionInfoTBL. The highlight states reuse the attack-lineup and
		/// pitcher-admission durations, and any state not listed (for example Ready2Hit or Throw)
		/// falls through to 0.
		/// </summary>
		protected virtual float GetPlayTime(GameStateType state)
		{
			switch (state)
			{
				// StartWait returns 0 and Wait returns 10, but OnUpdateWait is empty, so neither
				// value is checked by this class.
				case GameStateType.StartWait: return 0f;
				case GameStateType.Wait: return 10f;
				case GameStateType.MatchInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionMatchInfoTime);
				case GameStateType.StadiumInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionStadiumInfoTime);
				case GameStateType.CasterInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionCasterInfoTime);
				case GameStateType.WeatherInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionWeatherInfoTime);
				case GameStateType.PreviousInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPreviousInfoTime);
				case GameStateType.DefenseLineupInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionDefenseLineupInfoTime);
				case GameStateType.PitcherAdmission: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPitcherAdmissionTime);
				case GameStateType.AttackLineupInfo: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionAttackLineupInfoTime);
				// The mission explanation has a fixed 3 seconds and does not come from the
				// direction table.
				case GameStateType.MissionGamePlayInfo: return 3f;
				case GameStateType.BatterAdmission: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionBatterAdmissionTime);
				case GameStateType.HighlightAwayLineup: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionAttackLineupInfoTime);
				case GameStateType.HighlightAwayPitcher: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPitcherAdmissionTime);
				case GameStateType.HighlightHomeLineup: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionAttackLineupInfoTime);
				case GameStateType.HighlightHomePitcher: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPitcherAdmissionTime);
				case GameStateType.ThrowWait: return 2f;
				case GameStateType.Hit: return 0.7f;
				case GameStateType.ThrowEnd:
					{
						// A strikeout that is not the third out gets a longer pause. For example,
						// StrikeOut with outCount 1 returns 2 seconds, while StrikeOut with
						// outCount 3, or any other result, returns 1 second.
						if (gameInfo.hitResult == HitResult.StrikeOut && gameInfo.outCount < 3) return 2f;
						return 1f;
					}
				case GameStateType.Hold: return 2f;
				// The Control duration comes from the common table (PlayTimeOver) rather than the
				// direction table; OnUpdateControl in this class does not read it.
				case GameStateType.Control: return IngameCommonTBL.GetData(IngameCommonData.PlayTimeOver);
				case GameStateType.TurnEnd: return 1f;
				case GameStateType.HomeRun: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionHomerunTime);
				case GameStateType.Score: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionScoreTime);
				case GameStateType.ChangeInning: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangeInningTime);
				case GameStateType.ChangePlayer: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangePlayerTime);
				case GameStateType.Pause: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPauseTime);
				case GameStateType.GameEnd: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionGameEndTime);
				case GameStateType.GameExit: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionGameExitTime);
			}
			// States with no entry, such as Ready2Hit, ThrowStart, Throw and ChangeInningEnd, last
			// 0 seconds.
			return 0f;
		}

		/// <summary>
		/// Entry sequence for every state: set the time scale, restart the timer, clear the running
		/// direction, then call the state's OnEnter handler.
		/// </summary>
		public override void OnEnter(GameStateType state)
		{
			// The 3X speed setting overrides CalcTimeScale for every state, including cutscene
			// states.
			if (GameSetting.GetSetting_Bool(SettingType.Ingame_Speed_3X) == true)
			{
				Time.timeScale = 3f;
			}
			else
			{
				Time.timeScale = CalcTimeScale(state);
			}
			timer.Active = true;
			// The clear happens before dispatch, so a direction that the entered handler starts
			// with PlayDirection is not cleared by this step.
			gameDirection.Clear();
			Module.gameMgr.gameJumper.SetSkipDelayTime();

			// StartWait and Wait share one handler set. States left out of this switch get only
			// the common setup above.
			switch (state)
			{
				case GameStateType.StartWait:
				case GameStateType.Wait: OnEnterWait(); break;

				case GameStateType.MatchInfo: OnEnterMatchInfo(); break;
				case GameStateType.StadiumInfo: OnEnterStadiumInfo(); break;
				case GameStateType.CasterInfo: OnEnterCasterInfo(); break;
				case GameStateType.WeatherInfo: OnEnterWeatherInfo(); break;
				case GameStateType.PreviousInfo: OnEnterPreviousInfo(); break;
				case GameStateType.HighlightAwayLineup: OnEnterHighlightAwayLineup(); break;
				case GameStateType.HighlightAwayPitcher: OnEnterHighlightAwayPitcher(); break;
				case GameStateType.HighlightHomeLineup: OnEnterHighlightHomeLineup(); break;
				case GameStateType.HighlightHomePitcher: OnEnterHighlightHomePitcher(); break;
				case GameStateType.DefenseLineupInfo: OnEnterDefenseLineupInfo(); break;
				case GameStateType.PitcherAdmission: OnEnterPitcherAdmission(); break;
				case GameStateType.AttackLineupInfo: OnEnterAttackLineupInfo(); break;
				case GameStateType.MissionGamePlayInfo: OnEnterMissionGamePlayInfo(); break;
				case GameStateType.BatterAdmission: OnEnterBatterAdmission(); break;

				case GameStateType.Ready2Hit: OnEnterReady2Hit(); break;
				case GameStateType.ThrowWait: OnEnterThrowWait(); break;
				case GameStateType.ThrowRelease: OnEnterThrowRelease(); break;
				case GameStateType.ThrowStart: OnEnterThrowStart(); break;
				case GameStateType.Throw: OnEnterThrow(); break;
				case GameStateType.Hit: OnEnterHit(); break;
				case GameStateType.ThrowEnd: OnEnterThrowEnd(); break;
				case GameStateType.ThrowWildPitch: OnEnterThrowWildPitch(); break;
				case GameStateType.Hold: OnEnterHold(); break;
				case GameStateType.Control: OnEnterControl(); break;
				case GameStateType.TurnEnd: OnEnterTurnEnd(); break;
				case GameStateType.HomeRun: OnEnterHomeRun(); break;
				case GameStateType.Score: OnEnterScore(); break;

				case GameStateType.ChangeInning: OnEnterChangeInning(); break;
				case GameStateType.ChangeInningEnd: OnEnterChangeInningEnd(); break;
				case GameStateType.ChangePlayer: OnEnterChangePlayer(); break;
				case GameStateType.Pause: OnEnterPause(); break;

				case GameStateType.GameEnd: OnEnterGameEnd(); break;
				case GameStateType.GameExit: OnEnterGameExit(); break;
			}
		}

		/// <summary>
		/// Per-frame dispatch. The timer gate means a state that has deactivated its timer gets no
		/// more update calls.
		/// </summary>
		public override void OnUpdate(GameStateType state)
		{
			if (timer.Active == false) return;
			// Time is added before dispatch, so each handler's check against GetPlayTime already
			// includes the current frame.
			timer.AddDeltaTime();

			switch (state)
			{
				case GameStateType.StartWait:
				case GameStateType.Wait: OnUpdateWait(); break;

				case GameStateType.MatchInfo: OnUpdateMatchInfo(); break;
				case GameStateType.StadiumInfo: OnUpdateStadiumInfo(); break;
				case GameStateType.CasterInfo: OnUpdateCasterInfo(); break;
				case GameStateType.WeatherInfo: OnUpdateWeatherInfo(); break;
				case GameStateType.PreviousInfo: OnUpdatePreviousInfo(); break;
				case GameStateType.DefenseLineupInfo: OnUpdateDefenseLineupInfo(); break;
				case GameStateType.PitcherAdmission: OnUpdatePitcherAdmission(); break;
				case GameStateType.AttackLineupInfo: OnUpdateAttackLineupInfo(); break;
				case GameStateType.MissionGamePlayInfo: OnUpdateMissionGamePlayInfo(); break;
				case GameStateType.HighlightAwayLineup: OnUpdateHighlightAwayLineup(); break;
				case GameStateType.HighlightAwayPitcher: OnUpdateHighlightAwayPitcher(); break;
				case GameStateType.HighlightHomeLineup: OnUpdateHighlightHomeLineup(); break;
				case GameStateType.HighlightHomePitcher: OnUpdateHighlightHomePitcher(); break;
				case GameStateType.BatterAdmission: OnUpdateBatterAdmission(); break;

				case GameStateType.Ready2Hit: OnUpdateReady2Hit(); break;
				case GameStateType.ThrowWait: OnUpdateThrowWait(); break;
				case GameStateType.ThrowRelease: OnUpdateThrowRelease(); break;
				case GameStateType.ThrowStart: OnUpdateThrowStart(); break;
				case GameStateType.Throw: OnUpdateThrow(); break;
				case GameStateType.Hit: OnUpdateHit(); break;
				case GameStateType.ThrowEnd: OnUpdateThrowEnd(); break;
				case GameStateType.ThrowWildPitch: OnUpdateThrowWildPitch(); break;
				case GameStateType.Hold: OnUpdateHold(); break;
				case GameStateType.Control: OnUpdateControl(); break;
				case GameStateType.TurnEnd: OnUpdateTurnEnd(); break;
				case GameStateType.HomeRun: OnUpdateHomeRun(); break;
				case GameStateType.Score: OnUpdateScore(); break;

				case GameStateType.ChangeInning: OnUpdateChangeInning(); break;
				case GameStateType.ChangeInningEnd: OnUpdateChangeInningEnd(); break;
				case GameStateType.ChangePlayer: OnUpdateChangePlayer(); break;
				case GameStateType.Pause: OnUpdatePause(); break;

				case GameStateType.GameEnd: OnUpdateGameEnd(); break;
				case GameStateType.GameExit: OnUpdateGameExit(); break;
			}
		}

		/// <summary>
		/// Exit dispatch does not depend on the timer, so exit handlers run even for states that
		/// stopped their timer.
		/// </summary>
		public override void OnExit(GameStateType state)
		{
			switch (state)
			{
				case GameStateType.StartWait:
				case GameStateType.Wait: OnExitWait(); break;

				case GameStateType.MatchInfo: OnExitMatchInfo(); break;
				case GameStateType.StadiumInfo: OnExitStadiumInfo(); break;
				case GameStateType.CasterInfo: OnExitCasterInfo(); break;
				case GameStateType.WeatherInfo: OnExitWeatherInfo(); break;
				case GameStateType.PreviousInfo: OnExitPreviousInfo(); break;
				case GameStateType.DefenseLineupInfo: OnExitDefenseLineupInfo(); break;
				case GameStateType.PitcherAdmission: OnExitPitcherAdmission(); break;
				case GameStateType.AttackLineupInfo: OnExitAttackLineupInfo(); break;
				case GameStateType.MissionGamePlayInfo: OnExitMissionGamePlayInfo(); break;
				case GameStateType.HighlightAwayLineup: OnExitHighlightAwayLineup(); break;
				case GameStateType.HighlightAwayPitcher: OnExitHighlightAwayPitcher(); break;
				case GameStateType.HighlightHomeLineup: OnExitHighlightHomeLineup(); break;
				case GameStateType.HighlightHomePitcher: OnExitHighlightHomePitcher(); break;
				case GameStateType.BatterAdmission: OnExitBatterAdmission(); break;

				case GameStateType.Ready2Hit: OnExitReady2Hit(); break;
				case GameStateType.ThrowWait: OnExitThrowWait(); break;
				case GameStateType.ThrowRelease: OnExitThrowRelease(); break;
				case GameStateType.ThrowStart: OnExitThrowStart(); break;
				case GameStateType.Throw: OnExitThrow(); break;
				case GameStateType.Hit: OnExitHit(); break;
				case GameStateType.ThrowEnd: OnExitThrowEnd(); break;
				case GameStateType.ThrowWildPitch: OnExitThrowWildPitch(); break;
				case GameStateType.Control: OnExitControl(); break;
				case GameStateType.TurnEnd: OnExitTurnEnd(); break;
				case GameStateType.Hold: OnExitHold(); break;
				case GameStateType.HomeRun: OnExitHomeRun(); break;
				case GameStateType.Score: OnExitScore(); break;

				case GameStateType.ChangeInning: OnExitChangeInning(); break;
				case GameStateType.ChangeInningEnd: OnExitChangeInningEnd(); break;
				case GameStateType.ChangePlayer: OnExitChangePlayer(); break;
				case GameStateType.Pause: OnExitPause(); break;

				case GameStateType.GameEnd: OnExitGameEnd(); break;
				case GameStateType.GameExit: OnExitGameExit(); break;
			}
		}

		////////////////////////////////////////////////////////////////
		//게임 시작 대기
		private void OnEnterWait()
		{
			//게임시작 대기시 타이머 없이 대기 한다.
			gameDirection.PlayDirection(IngameDirectionType.Wait_01);
		}

		/// <summary>
		/// The base class never leaves Wait or StartWait by itself.
		/// </summary>
		protected virtual void OnUpdateWait() { }
		protected virtual void OnExitWait() { }

		/////////////////////////////////////////////////////////////////
		// 1. 경기 정보
		protected virtual void OnEnterMatchInfo()
		{
			// Starts the looping intro BGM and the match recording before any player exists.
			GameSound.PlayBGMSound(BGMSoundType.InGameStart, true, 0f, 0f);
			GameRecorder.OnGameStart();

			// 등/말 변경 전 반대편 선수 생성
			playerMgr.CreatePitcher();
			// The defender is created after the pitcher and before SetupDefensePlayer, so the
			// defense core manager is set up with players that already exist; OnReset and the
			// status/record refreshes run only after that.
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			// Resets the match manager and refreshes player status and records before the opening
			// direction and commentary start.
			Module.gameMgr.OnReset();
			Module.gameMgr.RefreshPlayerStatus();
			Module.gameMgr.RefreshPlayerRecord();
			gameDirection.PlayDirection(IngameDirectionType.Start);
			Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Openning);
		}

		protected virtual void OnUpdateMatchInfo()
		{
			// The comparison is strict: with a play time of 3 seconds, the state advances on the
			// first frame where timer.Time is above 3. Each intro state hands over to the next one
			// in the same way.
			if (GetPlayTime(GameStateType.MatchInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.StadiumInfo);
			}
		}

		protected virtual void OnExitMatchInfo() { }

		/////////////////////////////////////////////////////////////////
		// 2. 구장 정보
		protected virtual void OnEnterStadiumInfo() { }

		protected virtual void OnUpdateStadiumInfo()
		{
			if (GetPlayTime(GameStateType.StadiumInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.CasterInfo);
			}
		}

		protected virtual void OnExitStadiumInfo() { }

		/////////////////////////////////////////////////////////////////
		// 3. 캐스터 상황 중계
		protected virtual void OnEnterCasterInfo() { }

		protected virtual void OnUpdateCasterInfo()
		{
			if (GetPlayTime(GameStateType.CasterInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.WeatherInfo);
			}
		}

		protected virtual void OnExitCasterInfo() { }

		/////////////////////////////////////////////////////////////////
		// 4. 날씨 정보
		protected virtual void OnEnterWeatherInfo() { }

		protected virtual void OnUpdateWeatherInfo()
		{
			if (GetPlayTime(GameStateType.WeatherInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.PreviousInfo);
			}
		}

		protected virtual void OnExitWeatherInfo() { }

		/////////////////////////////////////////////////////////////////
		// 5. 이전 정보
		protected virtual void OnEnterPreviousInfo() { }

		protected virtual void OnUpdatePreviousInfo()
		{
			if (GetPlayTime(GameStateType.PreviousInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.DefenseLineupInfo);
			}
		}

		protected virtual void OnExitPreviousInfo() { }

		/////////////////////////////////////////////////////////////////
		// 6. 수비 라인업 소개
		protected virtual void OnEnterDefenseLineupInfo()
		{
			gameDirection.PlayDirection(IngameDirectionType.Lineup_Def);
		}

		protected virtual void OnUpdateDefenseLineupInfo()
		{
			if (GetPlayTime(GameStateType.DefenseLineupInfo) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.PitcherAdmission);
			}
		}

		protected virtual void OnExitDefenseLineupInfo() { }

		/////////////////////////////////////////////////////////////////
		// 7. 투수 소개 및 명상
		protected virtual void OnEnterPitcherAdmission()
		{
			// Resets the match manager again on each pitcher admission, before the hand-specific
			// direction plays.
			Module.gameMgr.OnReset();

			// The pitcher's throwing hand picks the left or right admission direction; the same
			// choice appears in both highlight pitcher states.
			if (defenseTeam.pitcher.isLeftHand)
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_L);
			}
			else
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_R);
			}
			gameCamera.SetDefaultPitcherCamera();
		}

		protected virtual void OnUpdatePitcherAdmission()
		{
			if (GetPlayTime(GameStateType.PitcherAdmission) < timer.Time)
			{
				// The timer is stopped before changing state, so this handler cannot fire the
				// transition a second time before the next OnEnter restarts the timer.
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.AttackLineupInfo);
			}
		}

		protected virtual void OnExitPitcherAdmission()
		{
			// In a tie-breaking game the runner is placed when the pitcher admission ends;
			// OnExitChangeInningEnd does the same at each half-inning change.
			if (gameInfo.isTieBreaking)
			{
				Module.gameMgr.SetTieBreakingRunner();
			}
		}

		/////////////////////////////////////////////////////////////////
		// 8. 공격 라인업 소개
		protected virtual void OnEnterAttackLineupInfo()
		{
			gameDirection.PlayDirection(IngameDirectionType.Lineup_Att);
		}

		protected virtual void OnUpdateAttackLineupInfo()
		{
			if (GetPlayTime(GameStateType.AttackLineupInfo) < timer.Time)
			{
				timer.Active = false;
				// With a mission active, play goes through MissionGamePlayInfo (fixed 3 seconds)
				// before BatterAdmission; otherwise it goes straight to the batter.
				if (Instance.dataMgr.gameMission.isUseMission == false)
					Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
				else
					Module.gameMgr.SetGameState(GameStateType.MissionGamePlayInfo);
			}
		}

		protected virtual void OnExitAttackLineupInfo() { }

		/////////////////////////////////////////////////////////////////
		// 8.5. 미션 게임 방식 설명
		protected virtual void OnEnterMissionGamePlayInfo() { }
		protected virtual void OnUpdateMissionGamePlayInfo()
		{
			if (GetPlayTime(GameStateType.MissionGamePlayInfo) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
			}
		}
		protected virtual void OnExitMissionGamePlayInfo() { }

		/////////////////////////////////////////////////////////////////
		// 8-1. 하이라이트 공격 라운업
		protected virtual void OnEnterHighlightAwayLineup()
		{
			// The highlight intro sets the inning to Bottom first, then clears and recreates the
			// pitcher and defenders. The sequence is AwayLineup, AwayPitcher, HomeLineup (Top),
			// HomePitcher, then BatterAdmission.
			gameInfo.gameScore.SetInningType(InningType.Bottom);
			attackTeam.ClearPlayer();
			defenseTeam.ClearPlayer();

			// Players are recreated in the same order as in MatchInfo: pitcher, defenders, then
			// defense core setup, then OnReset.
			playerMgr.CreatePitcher();
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			Module.gameMgr.OnReset();
			gameDirection.PlayDirection(IngameDirectionType.Lineup_Att);
		}

		protected virtual void OnUpdateHighlightAwayLineup()
		{
			if (GetPlayTime(GameStateType.HighlightAwayLineup) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.HighlightAwayPitcher);
			}
		}

		protected virtual void OnExitHighlightAwayLineup() { }

		/////////////////////////////////////////////////////////////////
		// 8-2. 하이라이트 투수 등판
		protected virtual void OnEnterHighlightAwayPitcher()
		{
			// Plays the pitcher direction for whichever pitcher defenseTeam now returns after the
			// Bottom-inning setup.
			if (defenseTeam.pitcher.isLeftHand)
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_L);
			}
			else
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_R);
			}
		}

		protected virtual void OnUpdateHighlightAwayPitcher()
		{
			if (GetPlayTime(GameStateType.HighlightAwayPitcher) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.HighlightHomeLineup);
			}
		}

		protected virtual void OnExitHighlightAwayPitcher() { }

		/////////////////////////////////////////////////////////////////
		// 8-3. 하이라이트 공격 라운업
		protected virtual void OnEnterHighlightHomeLineup()
		{
			// Same rebuild as the away lineup, but with the inning set to Top, so the other side's
			// pitcher and defenders are created.
			gameInfo.gameScore.SetInningType(InningType.Top);
			attackTeam.ClearPlayer();
			defenseTeam.ClearPlayer();

			playerMgr.CreatePitcher();
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			Module.gameMgr.OnReset();
			gameDirection.PlayDirection(IngameDirectionType.Lineup_Att);
		}

		protected virtual void OnUpdateHighlightHomeLineup()
		{
			if (GetPlayTime(GameStateType.HighlightHomeLineup) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.HighlightHomePitcher);
			}
		}

		protected virtual void OnExitHighlightHomeLineup() { }

		/////////////////////////////////////////////////////////////////
		// 8-4. 하이라이트 투수 등판
		protected virtual void OnEnterHighlightHomePitcher()
		{
			// Last highlight step; its update moves to BatterAdmission.
			if (defenseTeam.pitcher.isLeftHand)
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_L);
			}
			else
			{
				gameDirection.PlayDirection(IngameDirectionType.PitcherAdmission_R);
			}
		}

		protected virtual void OnUpdateHighlightHomePitcher()
		{
			if (GetPlayTime(GameStateType.HighlightHomePitcher) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.BatterAdmission);
			}
		}

		protected virtual void OnExitHighlightHomePitcher() { }

		/////////////////////////////////////////////////////////////////
		// 9. 타자 등장
		protected virtual void OnEnterBatterAdmission()
		{
			// When CheckChangePlayer reports a pending change, the timer stops and nothing below
			// runs: no batter is created, and batterFirstBall and the pitching data stay as they
			// were.
			if (Module.gameMgr.CheckChangePlayer())
			{
				timer.Active = false;
				return;
			}
			// Read by OnEnterReady2Hit for the first pitch's camera and cleared there, so only the
			// first pitch of an at-bat sees it as true.
			gameInfo.batterFirstBall = true;		//타자 타석에 등장 했다는 정보 저장

			gameInfo.ClearPitchingData();
			
			// The batter model must exist before the recorder logs the at-bat and before OnReset
			// and the record refresh.
			playerMgr.CreateBatter();
			GameRecorder.OnEnterAtBat(attackTeam.curBatter, defenseTeam.pitcher);
			Module.gameMgr.OnReset();
			Module.gameMgr.RefreshPlayerRecord();

			gameInfo.ResetHoldCount();

			// The animator's bLeft flag is set before the hand-specific admission direction plays.
			attackTeam.curBatter.parameter.SetBool("bLeft", attackTeam.curBatter.isLeftHand);
			if(attackTeam.curBatter.isLeftHand)
				gameDirection.PlayDirection(IngameDirectionType.BatterAdmission_L);
			else
				gameDirection.PlayDirection(IngameDirectionType.BatterAdmission_R);

			// Restarts the crowd cheer for the new batter.
			gameSound.StopCheer(0f);
			Module.gameMgr.PlayCheer();

			// A previous at-bat may have left the full-count crowd loop playing, so it is stopped
			// and the idle loop starts.
			gameSound.StopSound(EffectSoundType.CrowdIdleFullcount);
			gameSound.PlaySound(EffectSoundType.CrowdIdle);

			Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.BatterAdmission, attackTeam.curBatter.playerBase.cardTID);
			// Defense positioning is reset and adjusted for each new batter; OnEnterChangePlayer
			// does the same when a pinch batter comes in.
			defenseTeam.defenseForm.Reset();
			Module.gameMgr.AdjustDefenseFormation();

			// Copies both players' overall ratings into static FPSDisplay fields for display.
			FPSDisplay.pitcherOverall = defenseTeam.pitcher.gameOverall;
			FPSDisplay.batterOverall = attackTeam.curBatter.gameOverall;

			// Mission progress is updated on each batter admission and again on each TurnEnd.
			Instance.dataMgr.UpdateInGameMission(Module.gameMgr);
		}

		/// <summary>
		/// Empty, so BatterAdmission does not leave by its GetPlayTime duration in this class.
		/// </summary>
		protected virtual void OnUpdateBatterAdmission() { }

		/// <summary>
		/// The intro BGM started in MatchInfo is stopped when the first batter admission ends.
		/// </summary>
		protected virtual void OnExitBatterAdmission()
		{
			GameSound.StopBGMSound(BGMSoundType.InGameStart, 0.5f);
		}

		/////////////////////////////////////////////////////////////////
		// 10. 투수 투구 준비 단계
		protected virtual void OnEnterReady2Hit()
		{
			// Recreates the batter if the model is missing or inactive; OnEnterChangePlayer
			// deactivates curBatter, for example.
			if (attackTeam.curBatter.model == null || !attackTeam.curBatter.model.gameObject.activeSelf)
			{
				playerMgr.CreateBatter();
			}
			Module.gameMgr.OnReset();
			Module.gameMgr.RefreshPlayerRecord();		//기록실 연동 실시간 기록 갱신

			Module.gameMgr.PlayCheer();
			// Exactly 2 strikes and 3 balls switches to the full-count crowd loop; any other count
			// goes back to the idle loop. Each branch stops the other loop first, so only one
			// plays.
			if (gameInfo.strikeCount == 2 && gameInfo.ballCount == 3)
			{
				gameSound.StopSound(EffectSoundType.CrowdIdle);
				gameSound.PlaySound(EffectSoundType.CrowdIdleFullcount);
			}
			else
			{
				gameSound.StopSound(EffectSoundType.CrowdIdleFullcount);
				gameSound.PlaySound(EffectSoundType.CrowdIdle);
			}

			// When the local team bats, the batter camera follows the batter's hand; otherwise the
			// pitcher camera is used, with batterFirstBall choosing the first-pitch variant.
			if (attackTeam.isMyTeam == true)
			{
				gameCamera.ActiveBatterCamera(attackTeam.curBatter.isLeftHand);
			}
			else
			{
				gameCamera.ActivePitcherCamera(defenseTeam.pitcher.isLeftHand, gameInfo.batterFirstBall, GameStateType.Ready2Hit);
			}

			// Cleared after the camera call so that later pitches in the same at-bat use the
			// normal pitcher camera.
			gameInfo.batterFirstBall = false;		//타자 타석에 등장 했다는 정보 초기화

			//////////////////////////////////////////////////////////////////
			playerMgr.aiPlayerFunc.CalcRunnerLead();
			runnerAIMgr.gameState.OnEnterPitchAndSteal(); // 공격 AI
			ballMgr.CatchTheBall(defenseTeam.pitcher.model.throwHand);

			// AI steal and pickoff decisions are only made while gameForce is inactive; when it is
			// active, both are skipped.
			if (Module.gameMgr.gameForce.isActive == false)
			{
				// 공격 AI 주루 준비 상태 계산
				if (attackTeam.isAI == true)
				{
					playerMgr.aiPlayerFunc.CalcRunnerSteal();
				}

				// 수비 AI 견제 계산
				if (defenseTeam.isAI == true)
				{
					// OnEnterHold chooses its direction from the returned base, and
					// OnRecording_Runner uses it to tell pickoff outs from other outs.
					gameInfo.holdBase = aiFunc.CalcAIPitcherRunnerHold();
				}
			}

			// The analysis zone is refreshed before predictionBoxSize is calculated; ThrowStart
			// uses that size for the prediction-hit test.
			defenseTeam.RefreshPitchAnalysisZone();
			gameInfo.predictionBoxSize = aiFunc.CalcPredictionBoxSize();

			// With catcher lead, both the pitch type and the position are drawn at random from the
			// pitcher's attributes, and the indicator is put exactly on the real pitch position.
			if (defenseTeam.catcherLead == true)
			{
				//포수리드의 경우 컨디션에 상관없이 자신이 셋업한 구종과 위치 그대로 나간다.
				gameInfo.pitchTID = defenseTeam.pitcher.playerAttribute.GetRandomPitchTID();
				gameInfo.pitchIndicatorPos = gameInfo.pitchPos = defenseTeam.pitcher.playerAttribute.GetRandomPitchPos();
			}

			// A fresh 5-second pitch-and-steal window for each pitch; OnUpdateReady2Hit counts it
			// down.
			gameInfo.pitchAndStealTime = 5f;

			dCoreManager.OnSetup1BPlayerReady();
		}

		protected virtual void OnUpdateReady2Hit()
		{
			// Subtracts Time.fixedDeltaTime on each update call. At 0.02 per call, the 5 seconds
			// reach 0 after 250 calls.
			gameInfo.pitchAndStealTime -= Time.fixedDeltaTime;
		}

		protected virtual void OnExitReady2Hit() { }

		/////////////////////////////////////////////////////////////////
		// 11. 투수의 투구 가능 시간
		protected virtual void OnEnterThrowWait()
		{
			dCoreManager.OnEnterThrowWait();
		}

		protected virtual void OnUpdateThrowWait() { }

		protected virtual void OnExitThrowWait() { }

		/////////////////////////////////////////////////////////////////
		// 12. 투수의 투구
		protected virtual void OnEnterThrowRelease()
		{
			if (attackTeam.isMyTeam == false)
			{
				gameCamera.ActivePitcherCamera(defenseTeam.pitcher.isLeftHand, false, GameStateType.ThrowRelease);
			}
		}

		protected virtual void OnUpdateThrowRelease() { }

		protected virtual void OnExitThrowRelease() { }

		/////////////////////////////////////////////////////////////////
		// 13. 투구
		protected virtual void OnEnterThrowStart()
		{
			// Chase accuracy is the table base value plus an amount interpolated between the
			// Add_ChaseAccuracy min and max by the batter's acuity stat.
			float fBatterAcuity = attackTeam.curBatter.playerAttribute.GetStat(PlayerDetailStat.B_Acuity);
			float fOrignalChaseAccuracy = DefaultBatterTBL.GetData(DefaultBatterData.ChaseAccuracy);					  // 오차범위 기본값
			float fAddChaseAccuracyMax = AddBatterTBL.GetData(AddBatterData.Add_ChaseAccuracy_Max);
			float fAddChaseAccuracyMin = AddBatterTBL.GetData(AddBatterData.Add_ChaseAccuracy_Min);
			fOrignalChaseAccuracy += MatchUtility.LerpByStat(fAddChaseAccuracyMin, fAddChaseAccuracyMax, fBatterAcuity);

			// The auto-tracking aim is the pitch position plus a random point inside a circle of
			// radius accuracy × 0.072, then limited by LimitIAutoTrackingPos. For example, an
			// accuracy of 10 gives an offset of up to 0.72 before the limit.
			gameInfo.autoTrackingPos = MatchUtility.LimitIAutoTrackingPos(gameInfo.pitchPos + (Random.insideUnitCircle * fOrignalChaseAccuracy * 0.072f));

			// 공이 날아가는 시간을 리셋
			Module.gameMgr.FromPitcherThrowTimer.Active = true;

			// Builds the sample spline from the pitch handle, movement, hand position and target;
			// OnEnterThrow later builds the full spline.
			BallData ballData = BallDataTBL.GetBallData(gameInfo.pitchTID, true);
			ballMgr.BuildSplinePoint_Sample(ballData, gameInfo.ballMovement, defenseTeam.pitcher.GetPitchHandPos(), gameInfo.pitchPos);

			gameInfo.wildPitch = false;
			// If hitResult is already Balls when the throw starts, the pitch is not animated:
			// isIBB is set, steal info is reset and play goes straight to ThrowEnd. Pitcher
			// animation, AI batting decisions and commentary are all skipped, but the prediction
			// check below still runs.
			if (gameInfo.hitResult == HitResult.Balls)
			{
				gameInfo.isIBB = true;
				gameInfo.stealInfo.Reset();
				Module.gameMgr.SetGameState(GameStateType.ThrowEnd);
			}
			else
			{
				if (defenseTeam.pitcher != null)
				{
					// Starts the pitcher throw animation through the animator parameter named
					// after the enum value; outside highlight games, the careless-pitch error mark
					// is shown.
					defenseTeam.pitcher.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bPitcherThrow.ToString(), 1);
					if (Instance.gameMgr.isHighlightGame == false)
						defenseTeam.pitcher.ActiveErrorMark(gameInfo.carelessPitch);
				}

				// An AI batter aims at the strike zone center and gets its hit timing first. A
				// bunt is decided next, and a swing is only calculated when no bunt was chosen, so
				// aiSwing and aiBunt are never both true.
				if (attackTeam.isAI == true)
				{
					gameInfo.hitIndicatorPos = MatchUtility.strikeZoneCenter;
					gameInfo.aiHitTiming = aiFunc.CalcAIHitTimming(gameInfo.pitchRelease);
					gameInfo.aiBunt = false;
					gameInfo.aiSwing = false;
					gameInfo.aiBunt = aiFunc.CalcActiveBunt();
					gameInfo.buntType = aiFunc.CalcAIBuntLR();
					if (gameInfo.aiBunt == false)
					{
						// Acuity is scaled to a fraction for CalcAISwing: a stat of 70 becomes
						// 0.7.
						float fBatterAcuity2 = attackTeam.curBatter.playerAttribute.GetStat(PlayerDetailStat.B_Acuity) * 0.01f;
						gameInfo.aiSwing = aiFunc.CalcAISwing(gameInfo.pitchRelease, ballMgr.splineZeroPos, fBatterAcuity2, gameInfo.ballCount, gameInfo.strikeCount, attackTeam.curBatter.isLeftHand);
					}
				}


				// Clears the offense AI's steal flag as the pitch starts.
				runnerAIMgr.gameState.SetSteal(false);
				Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Pitching);

				// A pitchRelease of Max shows the exclamation error over the pitcher.
				if (gameInfo.pitchRelease == PitchRelease.Max)
				{
					gameInterface.OnShowExclamationError(defenseTeam.pitcher, true);
				}

				dCoreManager.OnEnterThrowStart();
			}
			// Reset for every pitch, so a prediction hit only counts for the pitch it was tested
			// on.
			gameInfo.isPredictionHit = false;
			// Control type 0 tests the prediction only when the batting side is controlled and
			// auto-tracking is off, and type 1 tests it whatever the auto-tracking state. Any
			// other value leaves isPredictionHit false.
			switch (GameSetting.GetSetting_Int(SettingType.PB_ControlType))
			{
				case 0:
					{
						if (attackTeam.isControl == true && !Module.gameMgr.isAutoTracking)
						{
							float fDistance = Vector2.Distance(gameInfo.predictionPos, gameInfo.pitchPos);
							// The test is inclusive against half the box size. With a box size of
							// 0.4, a prediction 0.2 or less from the pitch position is a hit.
							if (fDistance <= gameInfo.predictionBoxSize * 0.5f)
							{
								gameInfo.isPredictionHit = true;
							}
						}
					}
					break;
				case 1:
					{
						if (attackTeam.isControl == true)
						{
							float fDistance = Vector2.Distance(gameInfo.predictionPos, gameInfo.pitchPos);
							if (fDistance <= gameInfo.predictionBoxSize * 0.5f)
							{
								gameInfo.isPredictionHit = true;
							}
						}
					}
					break;
			}
		}

		protected virtual void OnUpdateThrowStart() { }

		protected virtual void OnExitThrowStart() { }

		/////////////////////////////////////////////////////////////////
		// 14. 투구 시작
		protected virtual void OnEnterThrow()
		{
			// The pitcher's powder effect stays on for the whole Throw state; OnExitThrow turns it
			// off.
			defenseTeam.pitcher.parts.ActiveEffect(true, res_eff.powder_P);
			
			// Cleared for each pitch; OnUpdateHit sets it to true once the post-hit rewind has
			// been handled.
			Module.gameMgr.HitRewindDone = false;

			ballMgr.SetBallType(BallType.PitchBall);

			BallData ballData = BallDataTBL.GetBallData(gameInfo.pitchTID, true);
			// The real flight spline is built here, and hit-by-pitch is checked only after it
			// exists.
			ballMgr.BuildSplinePoint(ballData, gameInfo.ballMovement, defenseTeam.pitcher.GetPitchHandPos(), gameInfo.pitchPos, defenseTeam.isAI);
			gameInfo.isHitByPitch = playerMgr.CheckHitByPitch();

			// Counts the pitch, then calls ActiveErrorMark with CarelessPitchType.Max instead of
			// the pitch's own carelessPitch passed in ThrowStart.
			defenseTeam.pitcher.IncPitchCount();		// 투수 투구 숫자 증가
			defenseTeam.pitcher.ActiveErrorMark(CarelessPitchType.Max);
			Module.gameMgr.runnerAIMgr.SetBatterHitStep(batter_hitstep.ready, false);

			if (defenseTeam.pitcher != null && defenseTeam.pitcher.model != null)
			{
				defenseTeam.pitcher.model.badPitchMark.SetActive(false);
			}

			// An AI bunt decided in ThrowStart is pressed as soon as the ball is thrown.
			if (gameInfo.aiBunt == true)
			{
				gameInterface.OnPressBunt(gameInfo.buntType);
			}
			// Both the AI batter and the local team in auto-tracking mode aim the hit indicator at
			// the strike zone center.
			if (attackTeam.isAI == true || (attackTeam.isMyTeam == true && Module.gameMgr.isAutoTracking == true))
			{
				gameInfo.hitIndicatorPos = MatchUtility.strikeZoneCenter;
			}

			if (attackTeam.isControl == true)
			{
				gameSound.PlaySound(EffectSoundType.PitchBall);
			}

			if(gameInfo.stealInfo.isStealState == true)
			{
				Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Steal);
			}

			// Direction and Distance stay 0 unless GetPitchDirIndicatorsData fills them from
			// pitcherSelectPitch.
			byte Direction = 0;
			byte Distance = 0;

			GameUtil.GetPitchDirIndicatorsData(gameInfo.pitcherSelectPitch, out Direction, out Distance);

			// With both values 0, the indicator starts at the ball's zero position.
			if (Direction == 0 && Distance == 0)
			{
				Instance.gameInfo.pitchIndicatorStartPos = Instance.Ball.zeroPosition;
			}
			else
			{
				// The angle drops 45 degrees per direction step: Direction 1 gives 180, 3 gives
				// 90, 5 gives 0, and 7 gives -90.
				float angle = 180 - 45 * (Direction - 1);

				Vector2 v2Position = Instance.Ball.zeroPosition;

				// The offset radius is 0.2 × (Distance + 1). With Direction 3 and Distance 0, x
				// moves by +0.2 and y stays the same. With Direction 1 and Distance 1, sin 180 is
				// about 0 and cos 180 is -1, so y moves by -0.4. At ±90 degrees, y is not changed
				// at all.
				Vector2 v2StartPoint = new Vector2(
					v2Position.x + (0.2f * (Distance + 1) * Mathf.Sin(angle * Mathf.Deg2Rad)),
					(Mathf.Abs(angle) == 90 ? v2Position.y : v2Position.y + (0.2f * (Distance + 1) * Mathf.Cos(angle * Mathf.Deg2Rad))));

				Instance.gameInfo.pitchIndicatorStartPos = v2StartPoint;
			}

			// Clears wildPitch again so that OnUpdateThrow decides it fresh.
			gameInfo.wildPitch = false;
		}

		protected virtual void OnUpdateThrow()
		{
			// The pitch counts as finished when no spline exists, the pitch ratio has reached 1,
			// or the ball has passed z = -1; otherwise the else branch keeps moving the ball.
			if (ballMgr.splineBall == null || 1 <= ballMgr.pitchRatio || -1f > ballMgr.GetBallPos().z)
			{
				// A pitch that was not hit is hidden when the catcher-arm camera is active, so
				// OnEnterThrowEnd can put it in the catcher's glove; otherwise it is destroyed.
				if (gameInfo.isHit == false)
				{
					if (ballMgr.ballType == BallType.PitchBall)
					{
						if (gameCamera.isActiveCatcherArm == true)
						{
							ballMgr.ballObject.SetActive(false);
						}
						else
						{
							ballMgr.DestroyBall();
						}
					}

					// The end of the pitch is only judged here when the batting side is controlled
					// or AI, or when isAttackThrowEnd is set; otherwise the state waits.
					if (attackTeam.isControl == true || attackTeam.isAI == true || gameInfo.isAttackThrowEnd == true)
					{
						// 폭투 판정
						gameInfo.wildPitch = false;
						// A wild pitch needs a WildPitch careless pitch and a failed catcher
						// block.
						if (gameInfo.carelessPitch == CarelessPitchType.WildPitch)
						{
							gameInfo.wildPitch = !Module.gameMgr.CalcWildPitchCatcherBlock();
						}

						// With 3 or more balls, a wild pitch is cancelled.
						if (gameInfo.ballCount >= 3)
						{
							gameInfo.wildPitch = false;
						}

						// With 2 or more strikes, any swing or bunt, by a player or the AI, also
						// cancels it. For example, 1 ball and 2 strikes with a swing ends as a
						// normal ThrowEnd.
						if (gameInfo.strikeCount >= 2)
						{
							if (gameInfo.isSwing == true || gameInfo.aiSwing == true || gameInfo.isBuntReady == true || gameInfo.aiBunt == true)
							{
								gameInfo.wildPitch = false;
							}
						}

						// A wild pitch calculates its outcome and sets the catch type, enters
						// ThrowEnd with the extra true argument, then switches to ThrowWildPitch.
						if (gameInfo.wildPitch == true)
						{
							Module.gameMgr.CalcWildPitch();

							dCoreManager.HitBallCatchType = HITBALL_CATCH_TYPE.WildPitch;

							Module.gameMgr.SetGameState(GameStateType.ThrowEnd, true);
							Module.gameMgr.SetGameState(GameStateType.ThrowWildPitch);
						}
						else
						{
							Module.gameMgr.SetGameState(GameStateType.ThrowEnd);
						}
					}
				}
			}
			else
			{
				// Raises the shared timer to at least 0.05 before moving the ball: a first frame
				// at 0.016 is treated as 0.05.
				if (timer.Time < 0.05f)
					timer.Time = 0.05f;

				ballMgr.UpdateBallLocation(timer.Time, gameInfo.ballSpeed);
			}

			// On a pitch already judged Balls, no bunt or swing checks are made.
			if (gameInfo.hitResult == HitResult.Balls)
			{
				return;
			}

			// 번트 타구인지 판정
			if (attackTeam.isControl == true)
			{
				if (gameInfo.isBuntReady == true)
				{
					// The look-ahead time is divided by ball speed. With timer 0.3, buntTiming 0.2
					// and speed 2, the spline is sampled at 0.25.
					float fFindTime = (timer.Time + Singleton<GameGlobal>.Inst.buntTiming) / gameInfo.ballSpeed;
					Vector3 investigatePos = ballMgr.splineBall.FindPosition(fFindTime);
					if (investigatePos.z < 0.1f || 1f <= ballMgr.pitchRatio)
					{
						gameInterface.OnBunt(false);
					}
				}
			}
			else if (attackTeam.isAI == true)
			{
				// The AI looks ahead by hitMotionTime for a swing and by buntTiming for a bunt;
				// with neither, it samples at 0.
				float fFindTime = 0f;
				if (gameInfo.aiSwing == true)
				{
					fFindTime = (timer.Time + Singleton<GameGlobal>.Inst.hitMotionTime) / gameInfo.ballSpeed;
				}
				else if (gameInfo.aiBunt == true)
				{
					fFindTime = (timer.Time + Singleton<GameGlobal>.Inst.buntTiming) / gameInfo.ballSpeed;
				}
				Vector3 investigatePos = ballMgr.splineBall.FindPosition(fFindTime);
				// When the looked-ahead z reaches aiHitTiming or the pitch ends, the AI swings at
				// autoTrackingPos or bunts. Its flag is cleared first, so each action fires only
				// once per pitch.
				if (investigatePos.z <= gameInfo.aiHitTiming || 1f <= ballMgr.pitchRatio)
				{
					if (gameInfo.aiSwing == true)
					{
						gameInfo.aiSwing = false;
						gameInterface.OnSwing(gameInfo.autoTrackingPos, true);
					}
					else if (gameInfo.aiBunt == true)
					{
						gameInfo.aiBunt = false;
						gameInterface.OnBunt(true);
					}
				}
			}
		}

		protected virtual void OnExitThrow()
		{
			defenseTeam.pitcher.parts.ActiveEffect(false, res_eff.powder_P);
		}

		/////////////////////////////////////////////////////////////////
		// 15. 타구 결과
		protected virtual void OnEnterHit()
		{
			// The batter's powder effect stays on for the Hit state; OnExitHit turns it off.
			attackTeam.curBatter.parts.ActiveEffect(true, res_eff.powder_B);

			// The time from the pitcher's throw to contact is stored as hitTime.
			Module.gameMgr.hitTime = Module.gameMgr.FromPitcherThrowTimer.Time;

			// Bunts get their own sound and commentary. Other contact picks a hit sound by
			// distance: beyond outFieldDistance gives Hit3, beyond inFieldDistance gives Hit2, and
			// anything shorter gives Hit1.
			if (gameInfo.isBuntReady == true)
			{
				Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Bunt);
				gameSound.PlaySound(EffectSoundType.Bunt);
			}
			else
			{
				if(Singleton<GameGlobal>.Inst.outFieldDistance < gameInfo.impactDistance)
					gameSound.PlaySound(EffectSoundType.Hit3);
				else if(Singleton<GameGlobal>.Inst.inFieldDistance < gameInfo.impactDistance)
					gameSound.PlaySound(EffectSoundType.Hit2);
				else
					gameSound.PlaySound(EffectSoundType.Hit1);

				// Only fair balls shake the camera (controlled side, beyond bigHitDistance),
				// vibrate, and get distance-based commentary.
				if(gameInfo.isFoul == false)
				{
					if (attackTeam.isControl == true && gameInfo.impactDistance > Singleton<GameGlobal>.Inst.bigHitDistance)
					{
						gameCamera.Shake();
					}


					// The device vibrates when the first impact position is closer to the fence
					// than the Longhit_Checker value.
					if (MatchUtility.DistanceFromFenseToPosition(ballMgr.ballPhysics.GetImpactPosition(0)) < IngameCommonTBL.GetData(IngameCommonData.Longhit_Checker))
						GameSetting.PlayVibrate();


					// A home run always gets commentary, but the hand-specific home run direction
					// plays only beyond bigHomerunDistance.
					if (gameInfo.hitResult == HitResult.Homerun)
					{
						Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Homerun);
						if (Singleton<GameGlobal>.Inst.bigHomerunDistance < gameInfo.impactDistance)
						{
							if (attackTeam.curBatter.isLeftHand)
								gameDirection.PlayDirection(IngameDirectionType.Homerun_L);
							else
								gameDirection.PlayDirection(IngameDirectionType.Homerun_R);
						}
					}
					else if (gameInfo.impactDistance > Singleton<GameGlobal>.Inst.outFieldDistance)
					{
						Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.OutField);
					}
					else
					{
						Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.InField);
					}
				}
			}

			// Tests hitResult against Foul rather than isFoul, so a foul fly out still stops the
			// cheer and plays the side-specific hit crowd sound.
			if (gameInfo.hitResult != HitResult.Foul)
			{
				gameSound.StopCheer(1);
				if (Module.gameMgr.attackTeam == Module.gameMgr.homeTeam)
				{
					gameSound.PlaySound(EffectSoundType.CrowdCheerHit_Home);
				}
				else
				{
					gameSound.PlaySound(EffectSoundType.CrowdCheerHit_Away);
				}
			}
		}

		/// <summary>
		/// Hit is held for a while first: a big home run waits until gameDirection.directionTime, a
		/// normal home run waits HitHomerunDelayTime, and other results wait GetPlayTime(Hit),
		/// which is 0.7 seconds.
		/// </summary>
		protected virtual void OnUpdateHit()
		{
			// 홈런인 경우 이펙트 끝나기 전까지 돌아오지 않게 하기 위해
			if (gameInfo.hitResult == HitResult.Homerun)
			{
				if (Singleton<GameGlobal>.Inst.bigHomerunDistance < gameInfo.impactDistance)
				{
					//우주로 간 홈런은 연출이 끝난 후에 넘어가도록
					if (timer.Time < gameDirection.directionTime)
						return;
				}
				else
				{
					//넘어가는 홈런인 경우 1초 대기
					if (timer.Time < HitHomerunDelayTime)
						return;
				}
			}
			else
			{
				// Non-home-run results leave the Hit state once 0.7 seconds have passed.
				if (timer.Time < GetPlayTime(GameStateType.Hit))
				{
					return;
				}
			}

			// hit 후 되돌아 오도록 처리함
			if (timer.Active == true)
			{
				// Only fair balls start the rewind, but HitRewindDone is set for fouls as well.
				if (gameInfo.isFoul == false)
				{
					Module.gameMgr.OnHitRewindStart();
				}
				Module.gameMgr.HitRewindDone = true;
			}
			// Stopping the timer here means the transition below runs only once.
			timer.Active = false;

			// Fair balls and foul fly outs get a ball camera, except for a big home run, which
			// keeps its direction.
			if (gameInfo.isFoul == false || gameInfo.hitResult == HitResult.FlyOut)
			{
				/* 연속홈런 연출(아주 거대한 비거리 홈런 경우는 제외) */
				if (gameInfo.hitResult == HitResult.Homerun &&
					Singleton<GameGlobal>.Inst.bigHomerunDistance < gameInfo.impactDistance)
				{
				}
				else
				{
					// When the catcher makes the catch and either the vertical (LH) or horizontal
					// (LR) value is above 90 degrees, the behind-catch direction plays; otherwise
					// the trace camera follows the ball.
					if (dCoreManager.HIT_CATCH_MANAGER.CatchPlayerRole == E_PLAYER_POSITION.ePP_C)
					{
						// LR is compared by absolute value, so -95 triggers the behind-catch
						// direction just as 95 does.
						if (90f < gameInfo.LHValue || 90f < Mathf.Abs(gameInfo.LRValue))
						{
							gameDirection.PlayDirection(IngameDirectionType.BehindCatch);
						}
						else
						{
							gameCamera.ActiveCamera(CameraType.TraceCamera_02);
							gameCamera.SetTarget(ballMgr.ballObject);
						}
					}
					else
					{
						gameCamera.ActiveCamera(CameraType.TraceCamera_02);
						gameCamera.SetTarget(ballMgr.ballObject);
					}
				}

				if (gameInfo.isFoul == true)
				{
					Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.FoulBall);
				}
			}
			else if (gameInfo.isFoul == true && gameInfo.hitResult != HitResult.BuntOut)
			{
				// A plain foul (not a bunt out) shows the foul result and call.
				gameInfo.turnResult = TurnResult.Foul;
				gameInterface.OnTurnResult(gameInfo.turnResult);
				Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Foul);
				gameSound.PlaySound(EffectSoundType.CallFoul);

				// A foul adds a strike only below 2 strikes: 1 becomes 2, but 2 stays 2.
				if (gameInfo.strikeCount < 2)
				{
					gameInfo.IncStrikeCount();
					gameInterface.OnRefreshScoreBoard();
				}
			}

			// Fouls other than FlyOut or BuntOut end the turn at once; every other result,
			// including outs, goes to Control for the fielding play.
			if (gameInfo.isFoul == true && 
				gameInfo.hitResult != HitResult.FlyOut && 
				gameInfo.hitResult != HitResult.BuntOut
				)
			{
				Module.gameMgr.SetGameState(GameStateType.TurnEnd);
			}
			else
			{
				Module.gameMgr.SetGameState(GameStateType.Control);
			}
		}

		protected virtual void OnExitHit()
		{
			attackTeam.curBatter.parts.ActiveEffect(false, res_eff.powder_B);
		}
		
		/////////////////////////////////////////////////////////////////
		// 16. 투구 종료
		protected virtual void OnEnterThrowEnd()
		{
			// A pitch ball that was hidden while the catcher-arm camera was active is caught into
			// the catcher's glove here; otherwise it is destroyed.
			if (ballMgr.ballType == BallType.PitchBall)
			{
				if (gameCamera.isActiveCatcherArm == true)
				{
					ballMgr.CatchTheBall(defenseTeam.catcher.model.glove);
				}
				else
				{
					ballMgr.DestroyBall();
				}
			}

			// The judgment order is hit-by-pitch, then swing or strike zone, then ball. With 2
			// strikes a swing gives StrikeOut, and with 3 balls a taken pitch outside the zone
			// gives Balls. When the batting side is neither controlled nor AI, the existing
			// hitResult (for example Balls set in ThrowStart) stays.
			if (attackTeam.isControl == true || attackTeam.isAI == true)
			{
				/*
				투구 판정
				////////////////////////////////
				1. 몸에 맞는 공 (휘두르지 않고 몸에 맞을 경우)
				2-1. 스트라이크 3개 이상	: 타이밍이 맞지 않아 헛스윙
				2-2. 스트라이크 3개 미만	: 타이밍이 맞지 않아 원스 트라이크
				3-1. 볼 4개 이상			: 볼넷 출루
				3-2. 볼 4개 미만			: 배트를 휘두르지 않아 원볼
				*/
				if (gameInfo.isHitByPitch)
				{
					gameInfo.hitResult = HitResult.HitByPitch;
				}
				else if (gameInfo.isSwing == true || GameUtil.IsStrike(ballMgr.splineZeroPos))
				{
					if (gameInfo.strikeCount < 2)
					{
						gameInfo.hitResult = HitResult.Strike;
					}
					else
					{
						gameInfo.hitResult = HitResult.StrikeOut;
					}
				}
				else
				{
					if (gameInfo.ballCount < 3)
					{
						gameInfo.hitResult = HitResult.Ball;
					}
					else
					{
						gameInfo.hitResult = HitResult.Balls;
					}
				}
			}

			// Runs after the judgment, so the record gets the result decided just above.
			Module.gameMgr.OnThrowEnd();		//기록실에 타자 주자 기록 기술

			// A steal in progress with fewer than 3 outs takes priority over the strikeout
			// direction: the steal camera is enabled, the defense reacts and play moves to
			// Control.
			if (gameInfo.stealInfo.isStealState == true && gameInfo.outCount < 3)
			{
				enableStealCam = true;
				dCoreManager.OnSteal();
				Module.gameMgr.OnDirectionSteal();
				Module.gameMgr.SetGameState(GameStateType.Control);

			}else if (gameInfo.hitResult == HitResult.StrikeOut)
			{
				Module.gameMgr.OnDirectionSO();
				dCoreManager.OnStrikeOut();
			}
		}

		protected virtual void OnUpdateThrowEnd()
		{
		}

		protected virtual void OnExitThrowEnd()
		{
		}

		/////////////////////////////////////////////////////////////////
		// 17. 투수 폭투
		protected virtual void OnEnterThrowWildPitch()
		{
			// On a wild pitch the pitch ball is always destroyed, never caught.
			if (ballMgr.ballType == BallType.PitchBall)
			{
				ballMgr.DestroyBall();
			}

			// Same judgment order as ThrowEnd.
			if (attackTeam.isControl == true || attackTeam.isAI == true)
			{
				/*
				투구 판정
				////////////////////////////////
				1. 몸에 맞는 공 (휘두르지 않고 몸에 맞을 경우)
				2-1. 스트라이크 4개 이상	: 타이밍이 맞지 않아 헛스윙
				2-2. 스트라이크 4개 미만	: 타이밍이 맞지 않아 원스 트라이크
				3-1. 볼 4개 이상			: 볼넷 출루
				3-2. 볼 4개 미만			: 배트를 휘두르지 않아 원볼
				*/
				if (gameInfo.isHitByPitch)
				{
					gameInfo.hitResult = HitResult.HitByPitch;
				}
				else if (gameInfo.isSwing == true || GameUtil.IsStrike(ballMgr.splineZeroPos))
				{
					// Unlike ThrowEnd, these comparisons are inclusive: with 2 strikes a swing
					// gives Strike, and with 3 balls a taken pitch gives Ball.
					if (gameInfo.strikeCount <= 2)
					{
						gameInfo.hitResult = HitResult.Strike;
					}
					else
					{
						gameInfo.hitResult = HitResult.StrikeOut;
					}
				}
				else
				{
					if (gameInfo.ballCount <= 3)
					{
						gameInfo.hitResult = HitResult.Ball;
					}
					else
					{
						gameInfo.hitResult = HitResult.Balls;
					}
				}
			}

			// With fewer than 3 outs the wild pitch plays out in Control with the steal camera
			// enabled; otherwise only a strikeout gets its direction.
			if (gameInfo.outCount < 3)
			{
				enableStealCam = true;
				dCoreManager.OnWildPitch();
				Module.gameMgr.OnDirectionWildPitch();
				Module.gameMgr.SetGameState(GameStateType.Control);
			}
			else if (gameInfo.hitResult == HitResult.StrikeOut)
			{
				Module.gameMgr.OnDirectionSO();
			}

			// Runner state is updated with the OnHit judgment in every branch above.
			Module.gameMgr.runnerAIMgr.OnHitRunnerState(gameInfo.isFoul, Module.gameMgr.defenseCoreMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnHit));
		}

		protected virtual void OnUpdateThrowWildPitch()
		{
		}

		protected virtual void OnExitThrowWildPitch()
		{
		}

		/////////////////////////////////////////////////////////////////
		// 19. 주자 견제
		protected virtual void OnEnterHold()
		{
			// Jeers come from the defending side's crowd, home or away.
			Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Hold);
			if (Module.gameMgr.defenseTeam == Module.gameMgr.homeTeam)
				gameSound.PlaySound(EffectSoundType.CrowdJeer_Home);
			else
				gameSound.PlaySound(EffectSoundType.CrowdJeer_Away);

			// Base_1 and Base_2 have their own directions, and Base_2 is split by whether the
			// local team bats. Any other holdBase value plays Hold_3B.
			if (gameInfo.holdBase == BaseType.Base_1)
			{
				gameDirection.PlayDirection(IngameDirectionType.Hold_1B);
			}
			else if (gameInfo.holdBase == BaseType.Base_2)
			{
				if (attackTeam.isMyTeam == true)
				{
					gameDirection.PlayDirection(IngameDirectionType.Hold_2B_Att);
				}
				else
				{
					gameDirection.PlayDirection(IngameDirectionType.Hold_2B_Def);
				}
			}
			else
			{
				gameDirection.PlayDirection(IngameDirectionType.Hold_3B);
			}

			// A steal already in progress turns the pickoff into a live play: the steal flag is
			// cleared and play goes to Control.
			if (gameInfo.stealInfo.isStealState == true)
			{
				enableStealCam = true;
				runnerAIMgr.gameState.SetSteal(false);
				Module.gameMgr.SetGameState(GameStateType.Control);
			}
		}

		protected virtual void OnUpdateHold()
		{
			// TurnEnd needs all three: 2 seconds passed, runners settled, and no steal in
			// progress.
			if (GetPlayTime(GameStateType.Hold) < timer.Time &&
				Module.gameMgr.playerMgr.IsEnableTurnEnd() == true &&
				gameInfo.stealInfo.isStealState == false)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.TurnEnd);
			}
		}

		protected virtual void OnExitHold() { }
		
		/////////////////////////////////////////////////////////////////
		// 기록화면 표시 관련
		private void OnRecording()
		{
			// Produces the record and replay clip type for a finished turn.
			bool bForceOut = false;
			bool bAdvance = false;
			int runnerOutCount = 0;
			int score = runnerAIMgr.GetRunnerCount(runnerCountType.score);

			OnRecording_Defender();
			// The runner pass fills the force-out, advance, out-count and score values that the
			// batter pass then uses.
			OnRecording_Runner(out bForceOut, out bAdvance, out runnerOutCount, out score);
			OnRecording_Batter(bForceOut, bAdvance, runnerOutCount, score);

			// If no valid clip type has been set by the passes above, the clip type is set to
			// None.
			if (!DataCenter.Inst.replayMgr.replayExport.IsValidClipType)
				DataCenter.Inst.replayMgr.replayExport.SetClipType(Replay.ClipType.None);
		}

		/////////////////////////////////////////////////////////////////
		// 20. 턴 종료
		protected virtual void OnEnterTurnEnd()
		{
			// Recording runs before ProcessTurnEnd, so it sees the turn's result before gameInfo
			// processes it.
			OnRecording();

			Instance.dataMgr.UpdateInGameMission(Module.gameMgr);

			// Pitch analysis and the play pattern are updated after the turn is processed.
			gameInfo.ProcessTurnEnd();

			defenseTeam.IncPitchAnalysisData(ballMgr.splineZeroPos, defenseTeam.pitcher.playerAttribute.GetPitchTypeByID(gameInfo.pitchTID));
			Module.gameMgr.AddPlayPattern();
			Module.gameMgr.judgeMgr.Reset();

			// Pitch location data is only added when the turn has a result.
			if (gameInfo.hitResult != HitResult.None)
			{
				gameInfo.AddPitchingData(ballMgr.splineZeroPos);
			}
		}

		protected virtual void OnUpdateTurnEnd() { }

		protected virtual void OnExitTurnEnd()
		{
			// OnReset runs only when the next state is Ready2Hit, and before ResetResult clears
			// the turn's result.
			if (Module.gameMgr.GetNextGameState() == GameStateType.Ready2Hit)
			{
				Module.gameMgr.OnReset();
			}

			// Clears the turn's result after the OnReset check.
			gameInfo.ResetResult();

			if (Module.gameMgr.gameRecorder != null)
			{
				Module.gameMgr.gameRecorder.ChangeScore();
			}

			// The turn-end message is sent after the recorder score has changed; the pitcher's
			// attributes are then refreshed for the next pitch.
			GameKeeper.OnSend_INGAME_TURNEND();

			//투구 종료 후 수비 투수 컨디션 체크
			defenseTeam.pitcher.playerAttribute.RefreshAttributes();
		}

		/////////////////////////////////////////////////////////////////
		// 21. 타격&수비 가능
		protected virtual void OnEnterControl()
		{
		}

		/// <summary>
		/// Checks whether the Control phase may end: it first switches to the steal camera once if
		/// needed, then answers by result.
		/// </summary>
		protected bool IsEnabledTurnEnd()
		{
			// After more than 2 seconds on the current camera during a steal, the view switches
			// once to Steal_Defense on the ball; clearing enableStealCam stops it switching again.
			if (gameInfo.stealInfo.isStealState &&
				enableStealCam &&
				2f < gameCamera.curCamTime
				)
			{
				enableStealCam = false;
				gameCamera.ActiveCamera(CameraType.Steal_Defense);
				gameCamera.SetTarget(ballMgr.ballObject);
				gameCamera.SetTargetPos();
			}

			// 홈런은 턴종료 체크에서 제외한다.
			if (gameInfo.hitResult == HitResult.Homerun)
			{
				// A home run never ends the turn through this check.
				return false;
			}

			// 내야 땅볼로 판정이 된 타구들은 실제 공의 물리적 끝지점에 도착할 때 까지 턴 종료 되지 않게 한다.
			if (gameInfo.hitResult == HitResult.GroundDouble)
			{
				// A GroundDouble ends only when the ball's physics reports impact, even if the
				// runners have settled.
				return ballMgr.ballPhysics.IsImpacted();
			}

			// Otherwise the turn waits until every runner has finished moving.
			if (playerMgr.IsEnableTurnEnd() == false)
			{
				// 주자 진루 대기
				return false;
			}

			return true;
		}

		protected virtual void OnUpdateControl() { }

		protected virtual void OnExitControl()
		{
		}

		/////////////////////////////////////////////////////////////////
		// 22. 홈런 연출
		protected virtual void OnEnterHomeRun()
		{
			// Runners are counted on entry: 3 or more gives Grandslam, 2 ThreeRunHomerun, 1
			// TwoRunHomerun, and 0 SoloHomerun.
			if (runnerAIMgr.GetRunnerCount(runnerCountType.normal) >= 3)
			{
				gameInfo.turnResult = TurnResult.Grandslam;
			}
			else if (runnerAIMgr.GetRunnerCount(runnerCountType.normal) == 2)
			{
				gameInfo.turnResult = TurnResult.ThreeRunHomerun;
			}
			else if (runnerAIMgr.GetRunnerCount(runnerCountType.normal) == 1)
			{
				gameInfo.turnResult = TurnResult.TwoRunHomerun;
			}
			else
			{
				gameInfo.turnResult = TurnResult.SoloHomerun;
			}

			gameInterface.OnTurnResult(gameInfo.turnResult, attackTeam.curBatter);
			gameSound.PlaySound(EffectSoundType.CallHomeRun);
			if (Module.gameMgr.attackTeam == Module.gameMgr.homeTeam)
				gameSound.PlaySound(EffectSoundType.CrowdCheerHomerun_Home);
			else
				gameSound.PlaySound(EffectSoundType.CrowdCheerHomerun_Away);

			runnerAIMgr.gameState.OnHomerun();
			// The defense moves to the table's home-run formation.
			dCoreManager.SetFormationShift((int)AIDefenseConstTBL.GetData(AIDefenseConstantsType.HomeRun_Formation_ID));
			// Every defensive position from pitcher to ePP_DEF_MAX inclusive is reset and set to
			// Idle; empty positions are skipped.
			for (E_PLAYER_POSITION position = E_PLAYER_POSITION.ePP_P; position <= E_PLAYER_POSITION.ePP_DEF_MAX; ++position)
			{
				DPlayer player = dCoreManager.GetPlayer(position);

				if (null != player)
				{
					player.Reset(true);
					player.SetTrigger("Idle");
				}
			}
		}
		protected virtual void OnUpdateHomeRun() { }

		protected virtual void OnExitHomeRun() { }

		/////////////////////////////////////////////////////////////////
		// 22.5 득점 연출
		protected virtual void OnEnterScore()
		{
			gameSound.PlaySound(EffectSoundType.Score);
			// Scoring commentary is skipped for Homerun and GroundDouble. Otherwise LostPoint
			// plays when the local team defends, and GainPoint when it bats.
			if (gameInfo.hitResult != HitResult.Homerun && gameInfo.hitResult != HitResult.GroundDouble)
			{
				if (defenseTeam.isMyTeam)
				{
					Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.LostPoint);
				}
				else
				{
					Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.GainPoint);
				}
			}
		}
		protected virtual void OnUpdateScore() { }

		protected virtual void OnExitScore() { }

		/////////////////////////////////////////////////////////////////
		// 23. 등/말 변경 시작
		protected virtual void OnEnterChangeInning()
		{
			// Starts the inning-change BGM, direction and commentary, and clears pitching data for
			// the new half-inning.
			GameSound.PlayBGMSound(BGMSoundType.InGameInning, true, 0, 0);
			gameDirection.PlayDirection(IngameDirectionType.ChangeInning);
			Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.InningChange);

			Module.gameMgr.runnerAIMgr.gameState.OnChangeInning();
			gameInfo.ClearPitchingData();
		}

		/// <summary>
		/// After the direction time the timer stops and play goes to ChangeInningEnd; the
		/// half-inning switch happens in the exit handler.
		/// </summary>
		protected virtual void OnUpdateChangeInning()
		{
			if (GetPlayTime(GameStateType.ChangeInning) < timer.Time)
			{
				timer.Active = false;
				Module.gameMgr.SetGameState(GameStateType.ChangeInningEnd);
			}
		}

		protected virtual void OnExitChangeInning()
		{
			GameSound.StopBGMSound(BGMSoundType.InGameInning, 1f);

			// gameInfo changes inning first, so gameMgr.ChangeInning gets the new inningType.
			gameInfo.ChangeInning();
			Module.gameMgr.ChangeInning(gameInfo.inningType, false);

			//주자 처리
			ballMgr.Reset();
			// The ball, runners and both teams' players are cleared before the new defense is
			// created.
			runnerAIMgr.Reset(false);
			attackTeam.ClearPlayer();
			defenseTeam.ClearPlayer();
			runnerAIMgr.ClearRunner();

			// 등/말 변경 전 반대편 선수 생성
			playerMgr.CreatePitcher();
			// The new pitcher and defenders are created for the new defending side, and the runner
			// manager is then told that no runner is active.
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			// 주루 매니져에 주자가 하나도 없다는 정보를 세팅해줘서 제외
			runnerAIMgr.ActiveRunner(E_PLAYER_POSITION.TOTAL, false);
		}

		/////////////////////////////////////////////////////////////////
		// 23-1. 등/말 변경 종료
		protected virtual void OnEnterChangeInningEnd() { }

		protected virtual void OnUpdateChangeInningEnd() { }

		protected virtual void OnExitChangeInningEnd()
		{
			// The tie-breaking runner is placed after the new half-inning has been set up.
			if (gameInfo.isTieBreaking)
			{
				Module.gameMgr.SetTieBreakingRunner();
			}
		}

		/////////////////////////////////////////////////////////////////
		// 24. 교체 시작
		protected virtual void OnEnterChangePlayer()
		{
			// Every model is rebuilt for the change: the ball is reset, the current batter is
			// hidden, the defense is cleared, and the pitcher, batter and defenders are created
			// again.
			GameSound.PlayBGMSound(BGMSoundType.InGamePlayerChange, true, 0, 0);
			ballMgr.Reset();

			gameSound.StopCheer(1f);
			attackTeam.curBatter.SetActive(false);
			defenseTeam.ClearPlayer();

			playerMgr.CreatePitcher();
			playerMgr.CreateBatter();
			playerMgr.CreateDefender();
			dCoreManager.SetupDefensePlayer();

			// Resets the match manager after the rebuild and logs a new at-bat for the current
			// batter against the current pitcher.
			Module.gameMgr.OnReset();
			GameRecorder.OnEnterAtBat(attackTeam.curBatter, defenseTeam.pitcher);

			// 수비 교체가 우선 된다
			if (attackTeam.changeList.Count == 0 || defenseTeam.isMyTeam == true)
			{
				// Defense changes are directed when there are no attack changes or when the local
				// team defends. Only the first entry is shown: a pitcher gets the hand-specific
				// direction and commentary (and the default pitcher camera for the local team), a
				// catcher gets its own direction, and others play the defender direction for their
				// role.
				foreach (ChangeViewData data in defenseTeam.changeList)
				{
					Player inPlayer = data.inPlayer;
					defenseTeam.changePlayerRole = inPlayer.playerRole;
					if (inPlayer.playerRole == E_PLAYER_POSITION.ePP_P)
					{
						if (defenseTeam.isMyTeam == true)
						{
							gameCamera.SetDefaultPitcherCamera();
						}

						if (inPlayer.isLeftHand)
							gameDirection.PlayDirection(IngameDirectionType.ChangePitcher_L);
						else
							gameDirection.PlayDirection(IngameDirectionType.ChangePitcher_R);

						Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.PitcherChange, inPlayer.playerBase.cardTID);
					}
					else if (inPlayer.playerRole == E_PLAYER_POSITION.ePP_C)
					{
						gameDirection.PlayDirection(IngameDirectionType.ChangeCatcher);
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.ChangeDefender, inPlayer.playerRole);
					}
					// Returning after the first defense entry skips the attack branch, so attack
					// changes are not directed in that case.
					return;
				}
			}
			// 공격 교체는 수비 교체가 없을때만
			if(0 < attackTeam.changeList.Count)
			{
				// Attack changes are directed only when the defense branch was skipped or its list
				// was empty. The recorder logs the out and in players for the first entry only,
				// and a new batter also resets and adjusts the defense formation.
				foreach (ChangeViewData data in attackTeam.changeList)
				{
					GameRecorder.OnSituation(GameSituationType.CHANGE_OUT, data.outPlayer);
					GameRecorder.OnSituation(GameSituationType.CHANGE_IN, data.inPlayer);

					Player inPlayer = data.inPlayer;
					attackTeam.changePlayerRole = inPlayer.playerRole;
					if (inPlayer.playerRole == E_PLAYER_POSITION.ePP_BATTER)
					{
						if (inPlayer.isLeftHand)
							gameDirection.PlayDirection(IngameDirectionType.ChangeBatter_L);
						else
							gameDirection.PlayDirection(IngameDirectionType.ChangeBatter_R);

						Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.BatterChange, inPlayer.playerBase.cardTID);
						defenseTeam.defenseForm.Reset();
						Module.gameMgr.AdjustDefenseFormation();
					}
					else
					{
						gameDirection.PlayDirection(IngameDirectionType.ChangeRunner, inPlayer.playerRole);
					}
					break;
				}
			}
		}

		protected virtual void OnUpdateChangePlayer()
		{
			if (GetPlayTime(GameStateType.ChangePlayer) < timer.Time)
			{
				// After the change direction time, play returns to Ready2Hit.
				Module.gameMgr.SetGameState(GameStateType.Ready2Hit);
			}
		}

		protected virtual void OnExitChangePlayer()
		{
			// The change lists and roles are cleared on exit, so the next ChangePlayer starts
			// empty.
			GameSound.StopBGMSound(BGMSoundType.InGamePlayerChange, 0f);

			//교체 데이터 초기화
			attackTeam.changeList.Clear();
			defenseTeam.changeList.Clear();

			defenseTeam.changePlayerRole = E_PLAYER_POSITION.ePP_NONE;
			attackTeam.changePlayerRole = E_PLAYER_POSITION.ePP_NONE;
		}

		/////////////////////////////////////////////////////////////////
		// 25. 일시 정지
		protected virtual void OnEnterPause()
		{
			// The change manager is cleared and restarted with whether the local team is batting,
			// then player status is refreshed.
			bool isMyAttack = Module.gameMgr.attackTeam.isMyTeam == true ? true : false;
			Module.gameMgr.changeMgr.Clear();
			Module.gameMgr.changeMgr.Start(isMyAttack);
			Module.gameMgr.RefreshPlayerStatus();
		}

		protected virtual void OnUpdatePause() { }

		protected virtual void OnExitPause() { }

		/////////////////////////////////////////////////////////////////
		// 26. 경기 종료
		protected virtual void OnEnterGameEnd()
		{
			// The recorder closes the game, the result is gathered and the end message sent before
			// the replay is saved.
			GameRecorder.OnGameEnd();

			gameResult.GatherBy(Module.gameMgr);

			GameKeeper.OnSend_INGAME_GAMEEND();

			DataCenter.ReplayManager rp = DataCenter.Inst.replayMgr;
			// The replay file is named from the current local time in yyyy-MM-dd-HH-mm-ss form,
			// followed by .rec.
			rp.Save(string.Format("{0}.rec", System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")));

			//이기고 있으면 승리 음악, 졌으면 패배 음악
			int homeScore = 0, awayScore = 0;
			// homeScore and awayScore end up as the local team's score and the opponent's. If the
			// local team is away with gameInfo.awayScore 5 and homeScore 3, they become 5 and 3
			// and the win music plays.
			if (Module.gameMgr.homeTeam.isMyTeam)
			{
				homeScore = gameInfo.homeScore;
				awayScore = gameInfo.awayScore;
			}
			else
			{
				homeScore = gameInfo.awayScore;
				awayScore = gameInfo.homeScore;
			}

			// A tie is not greater, so it plays the losing music.
			if (homeScore > awayScore)
			{
				GameSound.PlayBGMSound(BGMSoundType.InGameWin, true, 0f, 0);
			}
			else
			{
				GameSound.PlayBGMSound(BGMSoundType.InGameLose, true, 0f, 0);
			}

			gameDirection.PlayDirection(IngameDirectionType.GameEnd);
			Module.gameMgr.commentaryMgr.PlayCommentary(CommentatorSoundType.Closing);
		}

		protected virtual void OnUpdateGameEnd()
		{
			if (GetPlayTime(GameStateType.GameEnd) < timer.Time)
			{
				Module.gameMgr.SetGameState(GameStateType.GameExit);
			}
		}

		protected virtual void OnExitGameEnd() { }

		/////////////////////////////////////////////////////////////////
		// 27. 게임 종료 이후 UI 처리
		protected virtual void OnEnterGameExit()
		{
			// Passes the match mode, sub mode and this module's type (None in the base class) to
			// the end-of-game UI.
			gameInterface.OnGameEnd(Instance.MatchInfo.gameMode, Instance.MatchInfo.gameSubMode, GetModuleType());
		}

		protected virtual void OnUpdateGameExit() { }

		protected virtual void OnExitGameExit() { }

		private void OnRecording_Defender()
		{
			for (E_PLAYER_POSITION position = E_PLAYER_POSITION.ePP_P; position <= E_PLAYER_POSITION.ePP_DEF_MAX; ++position)
			{
			}
		}

		/* runner */
		private void OnRecording_Runner(out bool bForceOut, out bool bAdvance, out int runnerOutCount, out int score)
		{
			// The outputs are set before the loop, so they hold these values when no runner
			// exists.
			bForceOut = false;
			bAdvance = false;
			runnerOutCount = 0;
			score = runnerAIMgr.GetRunnerCount(runnerCountType.score);
			// Visits each runner slot from Runner1B up to Total, not including Total; empty slots
			// are skipped.
			for (runnerIndex runner_index = runnerIndex.Runner1B; runner_index < runnerIndex.Total; ++runner_index)
			{
				RunnerAI runner = runnerAIMgr.GetRunner(runner_index);
				if (null != runner)
				{
					// Any runner that ends past its starting base marks the play as an advance.
					if (runner.startBase < runner.currentBase) bAdvance = true;
					// Each runner out is charged to the current pitcher and counted, and a forced
					// out sets bForceOut.
					if (runner.isOut == true)
					{
						GameRecorder.OnRunnerOut(defenseTeam.pitcher);

						if (runner.isForce == true)
						{
							bForceOut = true;
						}

						runnerOutCount++;

						// An out without a steal at the base that holdBase names (the BaseType one
						// above the runner index) is recorded as a pickoff.
						if (!gameInfo.stealInfo.isStealState &&
							gameInfo.holdBase == (BaseType)((int)(1 + runner_index))
							)
						{
							GameRecorder.OnSituation(GameSituationType.PKO, runner.player);
							replayExport.SetClipType(Replay.ClipType.hold_out);
						}
					}
					else if (runner.isScore == true)
					{
						GameRecorder.OnRunsSocred(runner.player);
					}

					// Steals are only judged on pitches with no hit and no hit-by-pitch, and a
					// forced runner on a walk (Balls) is left out.
					if (gameInfo.isHit == false && gameInfo.hitResult != HitResult.HitByPitch)
					{
						if (runner.isForce == false || gameInfo.hitResult != HitResult.Balls)
						{
							// Each condition pairs a runner slot with its steal flag, for example
							// the first-base runner with steal1Bto2B.
							bool bStealCondition1 = runner_index == runnerIndex.Runner1B && gameInfo.stealInfo.steal1Bto2B;
							bool bStealCondition2 = runner_index == runnerIndex.Runner2B && gameInfo.stealInfo.steal2Bto3B;
							bool bStealCondition3 = runner_index == runnerIndex.Runner3B && gameInfo.stealInfo.steal3BtoHome;

							// 도루 성공과 아웃
							if (bStealCondition1 == true || bStealCondition2 == true || bStealCondition3 == true)
							{
								// 도루 성공
								if (runner.currentBase > runner.startBase)
								{
									// A successful steal is one where the runner ended past its
									// start base; the clip type follows the steal that was
									// attempted.
									GameRecorder.OnStolenBase(runner.player, true);
									GameRecorder.OnSituation(GameSituationType.SB, runner.player);

									Replay.ClipType type = Replay.ClipType.None;
									if (bStealCondition1)
										type = Replay.ClipType.steal_1to2;
									if (bStealCondition2)
										type = Replay.ClipType.steal_2to3;
									if (bStealCondition3)
										type = Replay.ClipType.steal_3toH;

									replayExport.SetClipType(type);
								}
								// 도루 실패
								else if (gameInfo.outCount < 3 || runner.player.aiRunner.isOut == true)
								{
									// A failed steal is recorded when there are fewer than 3 outs,
									// or when this runner's own aiRunner is out.
									GameRecorder.OnStolenBase(runner.player, false);
									GameRecorder.OnSituation(GameSituationType.CS, runner.player);
									replayExport.SetClipType(Replay.ClipType.steal_out);
								}
							}
						}
					}

					// 주루 중 아웃일 때
					if (runner.isOut == true && gameInfo.holdBase == BaseType.Max)
					{
						// With no pickoff (holdBase Max), an out counts as out on base if the
						// runner was not forced on a hit or had already advanced.
						if ((gameInfo.isHit == true && runner.isForce == false) || runner.startBase < runner.currentBase)
						{
							GameRecorder.OnSituation(GameSituationType.OOB, runner.player);
							replayExport.SetClipType(Replay.ClipType.out_on_base);
						}
					}
				}
			}
		}

		/* batter */
		private void OnRecording_Batter(bool bForceOut, bool bAdvance, int runnerOutCount, int score)
		{
			// Batter outcomes are only recorded when the batter has a runner object.
			if (null != attackTeam.curBatter.aiRunner)
			{
				// The batter is safe.
				if (attackTeam.curBatter.aiRunner.isOut == false)
				{
					// With no forced out, the base the batter reached decides single, double,
					// triple or home run.
					if (bForceOut == false)
					{
						switch (attackTeam.curBatter.aiRunner.currentBase)
						{
							case BaseType.Base_1:
								GameRecorder.OnSingleHit(attackTeam.curBatter);
								GameRecorder.OnSituation(GameSituationType.HIT, attackTeam.curBatter, score);
								replayExport.SetClipType(gameInfo.isBuntReady == false ? Replay.ClipType.hit1 : Replay.ClipType.bunt_hit1);
								break;
							case BaseType.Base_2:
								GameRecorder.OnDoubleHit(attackTeam.curBatter);
								GameRecorder.OnSituation(GameSituationType.HIT_2B, attackTeam.curBatter, score);
								replayExport.SetClipType(gameInfo.isBuntReady == false ? Replay.ClipType.hit2 : Replay.ClipType.bunt_hit2);
								break;
							case BaseType.Base_3:
								GameRecorder.OnTripleHit(attackTeam.curBatter);
								GameRecorder.OnSituation(GameSituationType.HIT_3B, attackTeam.curBatter, score);
								replayExport.SetClipType(gameInfo.isBuntReady == false ? Replay.ClipType.hit3 : Replay.ClipType.bunt_hit3);
								break;
							case BaseType.Base_H:
								GameRecorder.OnHomeRun(attackTeam.curBatter);
								// The reached-home case passes score + 1 and picks the clip at hr
								// offset by score. For example, with 2 runners scoring the clip is
								// hr + 2.
								GameRecorder.OnSituation(GameSituationType.HR, attackTeam.curBatter, score + 1);
								// The clip type comes from adding score to the hr value of
								// Replay.ClipType.
								replayExport.SetClipType((Replay.ClipType)((int)Replay.ClipType.hr + score));
								break;
							default:
								{
									// When the batter's base matches none of the cases, a
									// GroundDouble is still recorded as a double.
									if (gameInfo.hitResult == HitResult.GroundDouble)
									{
										GameRecorder.OnDoubleHit(attackTeam.curBatter);
										GameRecorder.OnSituation(GameSituationType.HIT_2B, attackTeam.curBatter, score);
										replayExport.SetClipType(gameInfo.isBuntReady == false ? Replay.ClipType.hit2 : Replay.ClipType.bunt_hit2);
									}
								}
								break;
						}
					}
					else
					{
						// When a runner was forced out but the batter is safe, the play is
						// recorded as an at-bat and a ground out.
						GameRecorder.OnAtBat(attackTeam.curBatter);
						GameRecorder.OnSituation(GameSituationType.GO, attackTeam.curBatter, score);
						replayExport.SetClipType(Replay.ClipType.infield_ground_out);
					}

					// 홈런
					if (gameInfo.hitResult == HitResult.Homerun)
					{
						// A Homerun result records a home run again and sets the clip at hr +
						// (score - 1). Balls and HitByPitch are recorded as walk and hit-by-pitch.
						GameRecorder.OnHomeRun(attackTeam.curBatter);
						GameRecorder.OnSituation(GameSituationType.HR, attackTeam.curBatter, score);
						replayExport.SetClipType((Replay.ClipType)((int)Replay.ClipType.hr + (score -1)));
					}
					// 출루 계산
					else if (gameInfo.hitResult == HitResult.Balls)
					{
						GameRecorder.OnBaseOnBalls(attackTeam.curBatter);
						GameRecorder.OnSituation(GameSituationType.BB, attackTeam.curBatter, score);
						replayExport.SetClipType(Replay.ClipType.bb);
					}
					else if (gameInfo.hitResult == HitResult.HitByPitch)
					{
						GameRecorder.OnHitByPitchedBall(attackTeam.curBatter);
						GameRecorder.OnSituation(GameSituationType.HBP, attackTeam.curBatter, score);
						replayExport.SetClipType(Replay.ClipType.hbp);
					}

					// 타점
					if (attackTeam.curBatter.aiRunner.isScore == true)
					{
						// A batter who scored is also credited with a run.
						GameRecorder.OnRunsSocred(attackTeam.curBatter);
					}
				}
				else
				{
					// The batter is out: StrikeOut and BuntOut are both recorded as a strikeout.
					if (gameInfo.hitResult == HitResult.StrikeOut ||
						gameInfo.hitResult == HitResult.BuntOut
						)
					{
						GameRecorder.OnStrikeOut(attackTeam.curBatter);
						GameRecorder.OnSituation(GameSituationType.SO, attackTeam.curBatter);
						replayExport.SetClipType(Replay.ClipType.so);
					}
					else
					{
						// A sacrifice needs no forced out, some runner advanced, and either a bunt
						// or a fly out with at least one run scored; a bunt is checked first.
						if (bForceOut == false && bAdvance == true &&
							(gameInfo.isBuntReady == true ||
							 (gameInfo.hitResult == HitResult.FlyOut && 0 < score)
							)
							)
						{
							GameRecorder.OnSacrificeHit(attackTeam.curBatter);

							if (gameInfo.isBuntReady == true)
							{
								GameRecorder.OnSituation(GameSituationType.SAC, attackTeam.curBatter, score);
								replayExport.SetClipType(Replay.ClipType.sac_hit);
							}
							else if (gameInfo.hitResult == HitResult.FlyOut && 0 < score)
							{
								GameRecorder.OnSituation(GameSituationType.SF, attackTeam.curBatter, score);
								replayExport.SetClipType(Replay.ClipType.sac_fly);
							}
						}
						else
						{
							// A forced-out batter is recorded as a fly out, or by how many runners
							// were also out: 0 gives a ground out, 1 a double play, and 2 or more
							// a triple play.
							if (attackTeam.curBatter.aiRunner.isForce)
							{
								GameRecorder.OnHitOut(attackTeam.curBatter);
								if (gameInfo.hitResult == HitResult.FlyOut)
								{
									GameRecorder.OnSituation(GameSituationType.AO, attackTeam.curBatter);
									replayExport.SetClipType(Replay.ClipType.outField_fly_out);
								}
								else if (0 == runnerOutCount)
								{
									// No runner out alongside the batter makes a plain ground out.
									GameRecorder.OnSituation(GameSituationType.GO, attackTeam.curBatter, score);
									replayExport.SetClipType(Replay.ClipType.infield_ground_out);
								}
								else if (1 == runnerOutCount)
								{
									GameRecorder.OnSituation(GameSituationType.GDP, attackTeam.curBatter);
									replayExport.SetClipType(Replay.ClipType.double_play);
								}
								else
								{
									GameRecorder.OnSituation(GameSituationType.TP, attackTeam.curBatter);
									replayExport.SetClipType(Replay.ClipType.triple_play);
								}
							}
							else
							{
								// A batter out while not forced is first credited with the hit for
								// the base reached, if it was first, second or third.
								switch (attackTeam.curBatter.aiRunner.currentBase)
								{
									case BaseType.Base_1:
										GameRecorder.OnSingleHit(attackTeam.curBatter);
										GameRecorder.OnSituation(GameSituationType.HIT, attackTeam.curBatter, score);
										replayExport.SetClipType(Replay.ClipType.hit1);
										break;
									case BaseType.Base_2:
										GameRecorder.OnDoubleHit(attackTeam.curBatter);
										GameRecorder.OnSituation(GameSituationType.HIT_2B, attackTeam.curBatter, score);
										replayExport.SetClipType(Replay.ClipType.hit2);
										break;
									case BaseType.Base_3:
										GameRecorder.OnTripleHit(attackTeam.curBatter);
										GameRecorder.OnSituation(GameSituationType.HIT_3B, attackTeam.curBatter, score);
										replayExport.SetClipType(Replay.ClipType.hit3);
										break;
								}

								// 타자는 베이스에서 아웃
								GameRecorder.OnRunnerOut(defenseTeam.pitcher);
								// Then the same batter is also recorded as out on base, charged to
								// the pitcher.
								GameRecorder.OnSituation(GameSituationType.OOB, attackTeam.curBatter, score);
								replayExport.SetClipType(Replay.ClipType.out_on_base);
							}
						}
					}
				}
			}
		}
	}
}
