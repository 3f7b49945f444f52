/*
 * Plays one whole AI-against-AI match in GamePlayScene in the PlayedMatch fixture, which xUnit
 * builds once and shares among the facts. The fixture steps the host a frame at a time and
 * compares each frame's game state with the last one to catch transitions. It records crash log
 * lines, each pitch's release and following state, and each throw to a base with the runner ahead
 * of it. The facts then inspect the finished GameManager, its records and the stadium board
 * without replaying anything.
 */
using System.Collections.Generic;
using System.Linq;
using Match;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

// One match on the field, AI against AI, played once from GamePlayScene's test data; the facts look at what happened in it
public class MatchTests : IClassFixture<MatchTests.PlayedMatch>
{
	public class PlayedMatch
	{
		public readonly List<string> crashes = new List<string>();
		public readonly List<(bool releasedByThrowEnd, GameStateType next)> pitches = new List<(bool, GameStateType)>();
		public readonly List<(RunnerAI runner, BaseType toBase)> throwsToBase = new List<(RunnerAI, BaseType)>();
		public GameManager gameMgr;
		public StadiumDisplay board;

		public PlayedMatch()
		{
			Host.Reset();
			AppConfig.Setting();		// the launcher's project, as the logo scene sets it (the test data's stadium is the project's)
			// Only log messages that start with [CRASH] are kept; the handler is removed after the
			// loop.
			Application.LogCallback onLog = (message, stack, type) => { if (message.StartsWith("[CRASH]")) crashes.Add(message); };
			Application.logMessageReceived += onLog;
			GameData.OnMatchMode(null, GameMode.None);		// no mode gave a match (an earlier test's may be left): the scene's test data
			GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, true);		// the user's triple speed: a third of the frames
			Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));		// as the start creates it
			SceneManager.LoadScene("GamePlayScene");
			Host.RunFrames(1);
			Random.InitState(5);		// after the scene's start: its AppData, made there when no earlier test made it, draws a BGM from Random

			// This is the hash of the pitcher's throw-end state path, compared with the animator's
			// current state as the pitch leaves.
			int throwEnd = Animator.StringToHash("DEFENDER.PITCHER.P_THROW.P_throw_end");
			GameStateType last = GameStateType.None;
			bool released = false, throwing = false;
			// The match is capped at 40000 frames, and the loop stops early once the state reaches
			// GameExit.
			for (int frame = 0; frame < 40000 && last != GameStateType.GameExit; frame++)
			{
				Host.RunFrames(1);
				gameMgr = Instance.gameMgr;
				// gameMgr is null until the scene sets it up, so the frames before then are
				// skipped.
				if (gameMgr == null) continue;
				GameStateType state = gameMgr.GetGameState();
				// On the frame where Throw follows ThrowStart, it notes whether the pitcher's
				// animator is in the throw-end state.
				if (state == GameStateType.Throw && last == GameStateType.ThrowStart)
					released = gameMgr.defenseTeam.pitcher.animator.animator.GetCurrentAnimatorStateInfo(0).fullPathHash == throwEnd;
				// When Throw gives way to another state, it stores the release flag together with
				// that next state.
				if (last == GameStateType.Throw && state != GameStateType.Throw)
					pitches.Add((released, state));
				bool throwSetUp = state == GameStateType.Control && gameMgr.gameInfo.isHit && gameMgr.defenseCoreMgr.THROW_MANAGER.SetupDone;
				// The throwing flag holds the previous frame's set-up, so each throw is recorded
				// only on its first set-up frame.
				if (throwSetUp && !throwing)
				{
					DEFENSE_ACTION_BASE toBase = gameMgr.defenseCoreMgr.THROW_CATCH_MANAGER.Base;
					RunnerAI runner = gameMgr.defenseCoreMgr.GetBaseAheadRunner(toBase);
					// Only throws aimed at first through home with a runner ahead are kept. The
					// cast assumes BaseType has the same values for these bases, as the fact's
					// currentBase comparison relies on.
					if (runner != null && toBase >= DEFENSE_ACTION_BASE.Base1 && toBase <= DEFENSE_ACTION_BASE.BaseH)
						throwsToBase.Add((runner, (BaseType)toBase));
				}
				throwing = throwSetUp;
				last = state;
			}
			board = Object.FindObjectOfType<StadiumDisplay>();
			Application.logMessageReceived -= onLog;
			// Turns triple speed back off after the match.
			GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, false);
		}
	}

	readonly PlayedMatch match;
	public MatchTests(PlayedMatch match) { this.match = match; }

	[Fact]
	public void AWatchedMatchPlaysToGameEndAndItsScoreIsTheRunsTheGameRecorded()
	{
		GameManager gm = match.gameMgr;
		Assert.True(match.crashes.Count == 0, string.Join("\n", match.crashes));
		Assert.Equal(GameStateType.GameExit, gm.GetGameState());
		// The game ends after nine or more innings with a winner, or at twelve or more innings
		// even when tied.
		Assert.True(gm.gameInfo.inning >= 9 && gm.gameInfo.awayScore != gm.gameInfo.homeScore || gm.gameInfo.inning >= 12);

		// Sums one record type over the team's batters that have a recorder, skipping null slots.
		int Recorded(Team team, BatterRecord.Type type) => team.batters.Where(b => b != null && b.recorder != null).Sum(b => b.recorder.GetRecord(type));
		Assert.Equal(gm.gameInfo.awayScore, Recorded(gm.awayTeam, BatterRecord.Type.Runs));
		Assert.Equal(gm.gameInfo.homeScore, Recorded(gm.homeTeam, BatterRecord.Type.Runs));
		Assert.True(gm.gameInfo.awayScore + gm.gameInfo.homeScore > 0);
		// the stadium board shows the score and the hits the records hold
		Text(match.board, "awayScoreText", gm.gameInfo.awayScore.ToString());
		Text(match.board, "homeScoreText", gm.gameInfo.homeScore.ToString());
		// The hit count adds singles, doubles, triples and home runs.
		Text(match.board, "awayHitsText", (Recorded(gm.awayTeam, BatterRecord.Type.Hit1) + Recorded(gm.awayTeam, BatterRecord.Type.Hit2)
			+ Recorded(gm.awayTeam, BatterRecord.Type.Hit3) + Recorded(gm.awayTeam, BatterRecord.Type.Homerun)).ToString());
	}

	[Fact]
	public void EachPlayersRecordsCarryTheTeamOfHisSideAndHisMainPosition()
	{
		foreach (Team team in new[] { match.gameMgr.awayTeam, match.gameMgr.homeTeam })
			foreach (Player player in team.batters.Concat(team.pitchers).Where(p => p != null && p.recorder != null))
			{
				Assert.Equal(team.teamInfo.teamTID, player.recorder.batterRecord.teamTID);
				Assert.Equal(team.teamInfo.teamTID, player.recorder.pitcherRecord.teamTID);
				Assert.Equal((byte)player.playerBase.mainPosition, player.recorder.batterRecord.position);
				Assert.Equal((byte)player.playerBase.mainPosition, player.recorder.pitcherRecord.position);
			}
	}

	[Fact]
	public void EachPitchIsReleasedByThePitchersThrowAnimationAndReachesTheCatcherOrTheBat()
	{
		Assert.True(match.pitches.Count > 100);
		Assert.All(match.pitches, p => Assert.True(p.releasedByThrowEnd));
		Assert.All(match.pitches, p => Assert.Contains(p.next, new[] { GameStateType.ThrowEnd, GameStateType.Hit }));
		Assert.Contains(match.pitches, p => p.next == GameStateType.Hit);
	}

	[Fact]
	public void ABattedBallIsFieldedAndThrownToABaseWhereTheRunnerIsOutOrSafe()
	{
		Assert.NotEmpty(match.throwsToBase);
		// Each runner is either out or stands on the throw's target base, having reached it.
		Assert.All(match.throwsToBase, t => Assert.True(t.runner.isOut || t.runner.currentBase == t.toBase && t.runner.isBaseReach));
		Assert.Contains(match.throwsToBase, t => t.runner.isOut);
	}

	/// <summary>
	/// Finds the board's named child and requires its UI text to match exactly.
	/// </summary>
	static void Text(StadiumDisplay board, string name, string value)
	{
		Assert.Equal(value, board.transform.Find(name).GetComponent<UnityEngine.UI.Text>().text);
	}
}
