/*
 * Carries a server-kept match state that is used in two ways. ApplyMatchGame writes it onto a
 * GameManager about to play: inning, counts, inning scores, team orders and records, situations,
 * pitcher decisions and runners. ApplyMatchResult turns the same state into the GameResult of a
 * match not played here. IsGameEnd judges the kept state by the same rules as GameInfo, measured
 * against fixed regular and limit innings.
 */
using System.Collections.Generic;

namespace Match
{
	//-- Desc : the state of a match as the server keeps it (a match that goes on, or the result of one played elsewhere):
	//          innings, counts, runners, records, situations and pitcher decisions
	public class GameLoader
	{
		private const int LastInning = 9;		//!< regular innings
		private const int InningLimit = 12;		//!< extra innings end here

		public bool isNetMode;						//!< the state came from the server
		public bool isContinue;						//!< a match interrupted before, to go on
		public PlayType playType = PlayType.Play;
		public PlayType playTypeBegin = PlayType.Play;

		public int playInning = 1;
		public InningType playInningType = InningType.Top;
		public int outCount;
		public int strikeCount;
		public int ballCount;
		/// <summary>
		/// A runner with card 0, or a null runner, means an empty base when applied.
		/// </summary>
		public xRunnerData runner_01base;
		public xRunnerData runner_02base;
		public xRunnerData runner_03base;

		public int winPitcherID;
		public int losePitcherID;
		public int savePitcherID;

		public GameSituation gameSituation = new GameSituation(0);
		public UserPlayPattern userPlayPattern = new UserPlayPattern();

		public xTeamLoadInfo awayTeamInfo { get; private set; }
		public xTeamLoadInfo homeTeamInfo { get; private set; }

		public GameLoader()
		{
			awayTeamInfo = new xTeamLoadInfo();
			homeTeamInfo = new xTeamLoadInfo();
		}

		public int awayScore { get { return awayTeamInfo.totalScore; } }
		public int homeScore { get { return homeTeamInfo.totalScore; } }

		//-- Desc : the kept state ends the match (same rules as GameInfo.IsGameEnd)
		public bool IsGameEnd()
		{
			// Example: the bottom of the 9th with 3 outs at 3 to 3 gives false, so play goes on.
			// The same state at the 12th gives true, and the top of the 9th with 3 outs and home
			// ahead also gives true.
			if (playInning < LastInning) return false;
			bool halfOver = outCount >= 3;
			if (playInningType == InningType.Top)
				return halfOver && homeScore > awayScore;
			if (homeScore > awayScore) return true;
			if (!halfOver) return false;
			return awayScore != homeScore || playInning >= InningLimit;
		}

		//-- Desc : puts the kept state on the match that starts (inning, counts, score, batting orders, records, runners)
		public void ApplyMatchGame(GameManager gm, bool refreshBoard)
		{
			if (gm == null) return;
			GameInfo info = gm.gameInfo;
			// The half is set first; SetInning then also moves the scoreboard to that inning
			// through GameInfo's inning setter.
			info.SetInningType(playInningType);
			info.SetInning(System.Math.Max(playInning, info.inning));		// a match set to start later (SetInfo.startInning) starts there
			info.SetOutCount(outCount);
			info.SetStrikeCount(strikeCount);
			info.SetBallCount(ballCount);
			// Away scores fill top halves and home scores fill bottom halves, for each inning the
			// server listed.
			foreach (xInningScore s in awayTeamInfo.inningScore) info.gameScore.SetInningScore(s.inning, InningType.Top, s.score);
			foreach (xInningScore s in homeTeamInfo.inningScore) info.gameScore.SetInningScore(s.inning, InningType.Bottom, s.score);

			ApplyTeam(gm.awayTeam, awayTeamInfo);
			ApplyTeam(gm.homeTeam, homeTeamInfo);

			if (gameSituation != null && gm.gameSituation != null)
			{
				// Kept situations are added to the match's own, and then all of them are sorted
				// together.
				for (int i = 0; i < gameSituation.count; ++i) gm.gameSituation.Happend(gameSituation[i]);
				gm.gameSituation.Sort();
			}

			if (gm.gameRecorder != null)
				gm.gameRecorder.ApplyPitchers(winPitcherID, losePitcherID, savePitcherID, 0, 0);

			// RunnerTID turns a missing runner into 0, so bases without a kept runner are synced
			// as empty.
			gm.SynchRunner(RunnerTID(runner_01base), RunnerTID(runner_02base), RunnerTID(runner_03base));

			if (refreshBoard && gm.gameInterface != null)
				gm.gameInterface.OnRefreshScoreBoard();
		}

		//-- Desc : makes the result of the match from the kept state
		public bool ApplyMatchResult(DataManager dataMgr)
		{
			if (dataMgr == null) return false;
			GameResult result = dataMgr.gameResult;
			if (result == null) return false;

			// A new scoreboard from the 1st to the 12th inning, separate from any match in play,
			// takes the kept inning scores and the inning where the match stopped.
			GameScoreboard board = new GameScoreboard();
			board.Reset(1, InningLimit);
			foreach (xInningScore s in awayTeamInfo.inningScore) board.SetInningScore(s.inning, InningType.Top, s.score);
			foreach (xInningScore s in homeTeamInfo.inningScore) board.SetInningScore(s.inning, InningType.Bottom, s.score);
			board.SetInning(playInning);
			board.SetInningType(playInningType);

			result.gameScore = board;
			result.awayTeamRecord = BuildTeamRecord(awayTeamInfo, dataMgr.awayTeamTID);
			result.homeTeamRecord = BuildTeamRecord(homeTeamInfo, dataMgr.homeTeamTID);
			result.gameSituation = gameSituation;
			result.userPlayPattern = userPlayPattern;
			result.winPitcherTID = winPitcherID;
			result.losePitcherTID = losePitcherID;
			result.savePitcherTID = savePitcherID;
			if (dataMgr.teamMgr != null)
			{
				// Starter cards are filled only when the team and its starting pitcher exist;
				// otherwise the result keeps its previous values.
				if (dataMgr.teamMgr.awayTeam != null && dataMgr.teamMgr.awayTeam.startPitcher != null) result.awayStarterTID = dataMgr.teamMgr.awayTeam.startPitcher.cardTID;
				if (dataMgr.teamMgr.homeTeam != null && dataMgr.teamMgr.homeTeam.startPitcher != null) result.homeStarterTID = dataMgr.teamMgr.homeTeam.startPitcher.cardTID;
			}
			// Returns false when there is no data manager or no result to fill; otherwise the
			// answer is the result's own validity check.
			return result.isValid;
		}

		private static int RunnerTID(xRunnerData runner)
		{
			return runner == null ? 0 : runner.cardTID;
		}

		//-- Desc : batting order, pitch count and the records kept for the players of a team
		private static void ApplyTeam(Team team, xTeamLoadInfo info)
		{
			if (team == null || info == null) return;
			// The pitch count goes to whoever is the team's current pitcher.
			team.SetBattingOrder(info.batterIndex);
			if (team.pitcher != null) team.pitcher.pitchCount = info.pitchCount;

			foreach (xPlayerRecord rec in info.batterRecords)
			{
				// Records are matched by card among the batters or pitchers and cast to the record
				// type; a record with no matching player or recorder is dropped.
				Player player = team.FindBatter(rec.cardTID);
				if (player != null && player.recorder != null) player.recorder.SetRecord((BatterRecord.Type)rec.recordType, rec.recordValue);
			}
			foreach (xPlayerRecord rec in info.pitcherRecords)
			{
				Player player = team.FindPitcher(rec.cardTID);
				if (player != null && player.recorder != null) player.recorder.SetRecord((PitcherRecord.Type)rec.recordType, rec.recordValue);
			}
		}

		private static TeamRecord BuildTeamRecord(xTeamLoadInfo info, int teamTID)
		{
			// The team card falls back to the given teamTID when the server sent 0.
			TeamRecord record = new TeamRecord(info.userID, info.teamTID != 0 ? info.teamTID : teamTID, false);
			Dictionary<int, BatterRecord> batters = new Dictionary<int, BatterRecord>();
			foreach (xPlayerRecord rec in info.batterRecords)
			{
				BatterRecord br;
				// Records arrive one type per entry, so a player's entries are gathered into one
				// BatterRecord, made at his first entry with that entry's unique ID.
				if (!batters.TryGetValue(rec.cardTID, out br))
				{
					br = record.MakeBatterRecord(rec.uniqueID, rec.cardTID, record.teamTID);
					batters.Add(rec.cardTID, br);
				}
				br.SetRecord((BatterRecord.Type)rec.recordType, rec.recordValue);
			}
			Dictionary<int, PitcherRecord> pitchers = new Dictionary<int, PitcherRecord>();
			foreach (xPlayerRecord rec in info.pitcherRecords)
			{
				PitcherRecord pr;
				if (!pitchers.TryGetValue(rec.cardTID, out pr))
				{
					pr = record.MakePitcherRecord(rec.uniqueID, rec.cardTID, record.teamTID);
					pitchers.Add(rec.cardTID, pr);
				}
				pr.SetRecord((PitcherRecord.Type)rec.recordType, rec.recordValue);
			}
			return record;
		}
	}
}
