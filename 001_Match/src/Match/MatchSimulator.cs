using UnityEngine;

namespace Match
{
	//-- Desc : plays a match without the field: each turn is one plate appearance whose result is drawn from the
	//          batter's and the pitcher's overall; counts, runs, bases, records and situations follow as in a played match
	public class MatchSimulator
	{
		//-- Desc : the at-bat a highlight module plays on the field
		public class HighlightSimulData
		{
			public int batterIndex;					//!< batting order of the batter
			public int pitchingCount;				//!< pitches before the highlight pitch
			public int ballCount;
			public int strikeCount;
			public GameSituationType situation;		//!< what the pitch is to become
		}

		//-- Desc : share of each result of a plate appearance for an average match-up
		private const float RateStrikeOut = 0.21f;
		private const float RateWalk = 0.08f;
		private const float RateHitByPitch = 0.01f;
		private const float RateSingle = 0.15f;
		private const float RateDouble = 0.045f;
		private const float RateTriple = 0.005f;
		private const float RateHomerun = 0.03f;
		private const int TurnLimit = 1000;		//!< plate appearances after which Play stops

		protected GameManager gameMgr;
		protected Player[] bases = new Player[3];		//!< runners on 1B, 2B, 3B
		protected HighlightSimulData simulData;
		protected bool isContinue;

		public SimulatorType simulatorType { get; private set; }

		public virtual void Initialize(GameManager gm, SimulatorType type)
		{
			gameMgr = gm;
			simulatorType = type;
			simulData = null;
			isContinue = false;
			ClearBases();
		}

		//-- Desc : the match goes on from the state the loader put on it
		public virtual void ContinueHighlight()
		{
			isContinue = true;
		}

		public virtual void GameStart()
		{
			if (!isContinue) ClearBases();
			GameRecorder.OnGameStart();
		}

		//-- Desc : the whole match, then its result
		public void Play()
		{
			GameStart();
			for (int i = 0; i < TurnLimit; ++i)
			{
				if (GameUpdate() == SimulationTurnResult._GAME_END) break;
			}
			GameRecorder.OnGameEnd();
			if (Instance.dataMgr != null && Instance.dataMgr.gameResult != null)
				Instance.dataMgr.gameResult.GatherBy(gameMgr);
		}

		//-- Desc : one plate appearance
		public virtual SimulationTurnResult GameUpdate()
		{
			GameInfo info = gameMgr.gameInfo;
			if (info.IsGameEnd()) return SimulationTurnResult._GAME_END;
			if (info.outCount >= 3) return ChangeInning();		// the field's at-bat ended the half

			Team attack = gameMgr.attackTeam;
			Team defense = gameMgr.defenseTeam;
			Player batter = attack.curBatter;
			Player pitcher = defense.pitcher;
			GameRecorder.OnEnterAtBat(batter, pitcher);

			GameSituationType result = DrawResult(batter, pitcher);
			int pitches;
			int balls;
			int strikes;
			DrawCount(result, out pitches, out balls, out strikes);

			if (IsHighlight(result))
			{
				simulData = new HighlightSimulData();
				simulData.batterIndex = attack.curBattingOrder;
				simulData.pitchingCount = pitches - 1;
				simulData.ballCount = balls;
				simulData.strikeCount = strikes;
				simulData.situation = result;
				return SimulationTurnResult._HIGHLIGHT;
			}

			if (pitcher != null) pitcher.IncPitchCount(pitches);
			ApplyResult(result, batter);
			attack.IncBattingOrder();
			info.SetBallCount(0);
			info.SetStrikeCount(0);

			if (info.IsGameEnd()) return SimulationTurnResult._GAME_END;
			if (info.outCount >= 3) return ChangeInning();
			return SimulationTurnResult._NEXT_BATTER;
		}

		private SimulationTurnResult ChangeInning()
		{
			GameInfo info = gameMgr.gameInfo;
			info.ChangeInning();
			gameMgr.ChangeInning(info.inningType, true);
			ClearBases();
			return SimulationTurnResult._INNING_CHANGE;
		}

		//-- Desc : the at-bat the last turn left for the field (null when the last turn was not a highlight)
		public HighlightSimulData GetSimulationData()
		{
			HighlightSimulData data = simulData;
			simulData = null;
			return data;
		}

		//-- Desc : which results are played on the field (none in a quick simulation)
		protected virtual bool IsHighlight(GameSituationType result)
		{
			return false;
		}

		protected void ClearBases()
		{
			for (int i = 0; i < bases.Length; ++i) bases[i] = null;
		}

		//-- Desc : the result of the plate appearance; a better batter than pitcher gets more hits and walks
		protected GameSituationType DrawResult(Player batter, Player pitcher)
		{
			float batterOvr = batter == null ? 50f : batter.gameOverall;
			float pitcherOvr = pitcher == null ? 50f : pitcher.gameOverall;
			float edge = Mathf.Clamp((batterOvr - pitcherOvr) / 100f, -0.5f, 0.5f);
			float hitScale = 1f + edge;
			float kScale = 1f - edge;

			float roll = Random.value;
			float sum = RateStrikeOut * kScale;
			if (roll < sum) return GameSituationType.SO;
			if (roll < (sum += RateWalk * hitScale)) return GameSituationType.BB;
			if (roll < (sum += RateHitByPitch)) return GameSituationType.HBP;
			if (roll < (sum += RateSingle * hitScale)) return GameSituationType.HIT;
			if (roll < (sum += RateDouble * hitScale)) return GameSituationType.HIT_2B;
			if (roll < (sum += RateTriple * hitScale)) return GameSituationType.HIT_3B;
			if (roll < (sum += RateHomerun * hitScale)) return GameSituationType.HR;

			// an out on a ball in play
			GameInfo info = gameMgr.gameInfo;
			bool ground = Random.value < 0.5f;
			if (ground && bases[0] != null && info.outCount < 2 && Random.value < 0.15f) return GameSituationType.GDP;
			if (!ground && bases[2] != null && info.outCount < 2 && Random.value < 0.3f) return GameSituationType.SF;
			return ground ? GameSituationType.GO : GameSituationType.AO;
		}

		//-- Desc : pitches of the at-bat and the count before its last pitch
		protected static void DrawCount(GameSituationType result, out int pitches, out int balls, out int strikes)
		{
			switch (result)
			{
				case GameSituationType.SO: balls = Random.Range(0, 4); strikes = 2; break;
				case GameSituationType.BB: balls = 3; strikes = Random.Range(0, 3); break;
				default: balls = Random.Range(0, 4); strikes = Random.Range(0, 3); break;
			}
			pitches = balls + strikes + 1;
		}

		//-- Desc : counts, runs, bases, records and the situation of the result
		protected void ApplyResult(GameSituationType result, Player batter)
		{
			GameInfo info = gameMgr.gameInfo;
			int runs = 0;
			switch (result)
			{
				case GameSituationType.SO:
					GameRecorder.OnStrikeOut(batter);
					info.IncOutCount();
					break;
				case GameSituationType.BB:
				case GameSituationType.HBP:
					if (result == GameSituationType.BB) GameRecorder.OnBaseOnBalls(batter);
					else GameRecorder.OnHitByPitchedBall(batter);
					runs = ForceAdvance(batter);
					break;
				case GameSituationType.HIT:
					GameRecorder.OnSingleHit(batter);
					runs = Advance(batter, 1);
					break;
				case GameSituationType.HIT_2B:
					GameRecorder.OnDoubleHit(batter);
					runs = Advance(batter, 2);
					break;
				case GameSituationType.HIT_3B:
					GameRecorder.OnTripleHit(batter);
					runs = Advance(batter, 3);
					break;
				case GameSituationType.HR:
					GameRecorder.OnHomeRun(batter);
					runs = Advance(batter, 4);
					break;
				case GameSituationType.SF:
					GameRecorder.OnSacrificeHit(batter);
					info.IncOutCount();
					if (info.outCount < 3)
					{
						Score(bases[2]);
						bases[2] = null;
						runs = 1;
					}
					break;
				case GameSituationType.GDP:
					GameRecorder.OnHitOut(batter);
					GameRecorder.OnRunnerOut(gameMgr.defenseTeam.pitcher);
					info.IncOutCount();
					info.IncOutCount();
					bases[0] = null;
					break;
				default:
					GameRecorder.OnHitOut(batter);
					info.IncOutCount();
					break;
			}

			if (runs > 0)
			{
				info.AddScore(runs, InningType.Max);
				if (result != GameSituationType.GDP) GameRecorder.OnRunsBattedIn(batter, runs);
			}
			GameRecorder.OnSituation(result, batter, runs);
		}

		//-- Desc : walk: only forced runners move
		private int ForceAdvance(Player batter)
		{
			int runs = 0;
			if (bases[0] != null)
			{
				if (bases[1] != null)
				{
					if (bases[2] != null)
					{
						Score(bases[2]);
						runs = 1;
					}
					bases[2] = bases[1];
				}
				bases[1] = bases[0];
			}
			bases[0] = batter;
			return runs;
		}

		//-- Desc : hit of count bases: every runner moves as far (a single scores the runner from 2B); 4 : home run
		private int Advance(Player batter, int count)
		{
			int runs = 0;
			for (int i = 2; i >= 0; --i)
			{
				if (bases[i] == null) continue;
				int move = (count == 1 && i == 1) ? 2 : count;
				int to = i + move;
				if (to >= 3)
				{
					Score(bases[i]);
					++runs;
				}
				else
				{
					bases[to] = bases[i];
				}
				bases[i] = null;
			}
			if (count >= 4)
			{
				Score(batter);
				++runs;
			}
			else
			{
				bases[count - 1] = batter;
			}
			return runs;
		}

		private static void Score(Player runner)
		{
			if (runner != null) GameRecorder.OnRunsSocred(runner);
		}
	}
}
