using System.Collections.Generic;

namespace Match
{
	//-- Desc : keeps the records of a match: each player's batter/pitcher record, the team records,
	//          the pitcher decisions and the situations (hits, outs, changes) as they happen.
	//          The play modules report through the static On* calls, which go to the recorder of the running match.
	public class GameRecorder
	{
		//-- Desc : the records of one team in this match
		public class TeamData
		{
			public Team team { get; private set; }
			public TeamRecord record { get; private set; }
			public int holdCondition;		//!< hold inning condition sent with the result

			public TeamData(Team team)
			{
				this.team = team;
				record = new TeamRecord(team.teamInfo.userCode, team.teamInfo.teamTID, team.isMyTeam);
			}
		}

		private static GameRecorder current;		//!< recorder of the running match

		private GameManager gameMgr;
		private Player curBatter;
		private Player curPitcher;
		private PitcherRecord inningPitcherRecord = new PitcherRecord();	//!< the current pitcher in the current half inning
		private int inningNo = -1;
		private InningType inningType = InningType.Max;
		private int situationSequence = 0;

		public TeamData awayTeam { get; private set; }
		public TeamData homeTeam { get; private set; }

		public int winPitcherTID { get; private set; }
		public int losePitcherTID { get; private set; }
		public int savePitcherTID { get; private set; }
		public int awayStarterTID { get; private set; }
		public int homeStarterTID { get; private set; }

		public GameRecorder(GameManager gm)
		{
			gameMgr = gm;
			current = this;
		}

		public bool Initialize()
		{
			awayTeam = new TeamData(gameMgr.awayTeam);
			homeTeam = new TeamData(gameMgr.homeTeam);
			AttachRecorders(awayTeam);
			AttachRecorders(homeTeam);
			winPitcherTID = losePitcherTID = savePitcherTID = 0;
			awayStarterTID = StarterTID(gameMgr.awayTeam);
			homeStarterTID = StarterTID(gameMgr.homeTeam);
			situationSequence = 0;
			return true;
		}

		public void Destroy()
		{
			if (current == this) current = null;
			awayTeam = null;
			homeTeam = null;
			gameMgr = null;
		}

		//-- Desc : pitcher decisions given by the server (win, lose, save) and the starters
		public void ApplyPitchers(int winTID, int loseTID, int saveTID, int awayStarter, int homeStarter)
		{
			winPitcherTID = winTID;
			losePitcherTID = loseTID;
			savePitcherTID = saveTID;
			if (awayStarter != 0) awayStarterTID = awayStarter;
			if (homeStarter != 0) homeStarterTID = homeStarter;
		}

		//-- Desc : after a turn: the hits and walks columns of the score board follow the team records
		public void ChangeScore()
		{
			GameScoreboard board = gameMgr.gameInfo.gameScore;
			if (board == null) return;
			ApplyBoard(awayTeam, board.awayRecord);
			ApplyBoard(homeTeam, board.homeRecord);
		}

		private static void ApplyBoard(TeamData data, GameScoreboard.TeamScore board)
		{
			if (data == null || board == null) return;
			int hits = 0, balls = 0;
			foreach (BatterRecord rec in data.record.batterRecords)
			{
				hits += rec.GetRecord(BatterRecord.Type.Hit1) + rec.GetRecord(BatterRecord.Type.Hit2) + rec.GetRecord(BatterRecord.Type.Hit3) + rec.GetRecord(BatterRecord.Type.Homerun);
				balls += rec.GetRecord(BatterRecord.Type.Balls) + rec.GetRecord(BatterRecord.Type.BallD);
			}
			board.SetHits(hits);
			board.SetBalls(balls);
		}

		public TeamData GetTeamData(bool isHome)
		{
			return isHome ? homeTeam : awayTeam;
		}

		#region static reports

		public static void OnGameStart()
		{
			if (current == null) return;
			current.MarkGame(current.gameMgr.awayTeam);
			current.MarkGame(current.gameMgr.homeTeam);
		}

		//-- Desc : decides the pitchers of record when the server has not given them
		public static void OnGameEnd()
		{
			if (current == null) return;
			current.DecidePitchers();
		}

		public static void OnEnterAtBat(Player batter, Player pitcher)
		{
			if (current == null) return;
			GameInfo info = current.gameMgr.gameInfo;
			if (pitcher != current.curPitcher || info.inning != current.inningNo || info.inningType != current.inningType)
			{
				current.inningPitcherRecord = new PitcherRecord(pitcher == null ? 0 : pitcher.uniqueId, pitcher == null ? 0 : pitcher.cardTID, pitcher == null ? 0 : pitcher.teamTID);
				current.inningNo = info.inning;
				current.inningType = info.inningType;
			}
			current.curBatter = batter;
			current.curPitcher = pitcher;
			if (batter != null && batter.recorder != null && batter.recorder.GetRecord(BatterRecord.Type.Game) == 0) batter.recorder.SetRecord(BatterRecord.Type.Game, 1);
			if (pitcher != null && pitcher.recorder != null && pitcher.recorder.GetRecord(PitcherRecord.Type.Game) == 0) pitcher.recorder.SetRecord(PitcherRecord.Type.Game, 1);
		}

		//-- Desc : an at-bat without a hit (fielder's choice)
		public static void OnAtBat(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.Bat, 1);
			AddPitcher(PitcherRecord.Type.OpponentBat, 1);
		}

		public static void OnSingleHit(Player batter) { OnHit(batter, BatterRecord.Type.Hit1); }
		public static void OnDoubleHit(Player batter) { OnHit(batter, BatterRecord.Type.Hit2); }
		public static void OnTripleHit(Player batter) { OnHit(batter, BatterRecord.Type.Hit3); }

		public static void OnHomeRun(Player batter)
		{
			OnHit(batter, BatterRecord.Type.Homerun);
			AddPitcher(PitcherRecord.Type.PHomerun, 1);
		}

		public static void OnBaseOnBalls(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.Balls, 1);
			AddPitcher(PitcherRecord.Type.Balls, 1);
		}

		public static void OnHitByPitchedBall(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.BallD, 1);
			AddPitcher(PitcherRecord.Type.BallD, 1);
		}

		public static void OnStrikeOut(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.Bat, 1);
			AddBatter(batter, BatterRecord.Type.StrikeOut, 1);
			AddPitcher(PitcherRecord.Type.OpponentBat, 1);
			AddPitcher(PitcherRecord.Type.PStrikeOut, 1);
			AddPitcher(PitcherRecord.Type.Outs, 1);
		}

		public static void OnSacrificeHit(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.SacrificeHit, 1);
			AddPitcher(PitcherRecord.Type.SacrificeHit, 1);
			AddPitcher(PitcherRecord.Type.Outs, 1);
		}

		//-- Desc : the batter is out on a ball in play
		public static void OnHitOut(Player batter)
		{
			AddBatter(batter, BatterRecord.Type.Bat, 1);
			AddPitcher(PitcherRecord.Type.OpponentBat, 1);
			AddPitcher(PitcherRecord.Type.Outs, 1);
		}

		//-- Desc : a runner is out: one out for the pitcher
		public static void OnRunnerOut(Player pitcher)
		{
			if (pitcher != null && pitcher.recorder != null) pitcher.recorder.SetRecord(PitcherRecord.Type.Outs, 1, true);
			if (current != null) current.inningPitcherRecord.AddRecord(PitcherRecord.Type.Outs, 1);
		}

		//-- Desc : a run scored: a run for the runner, an earned run against the pitcher
		public static void OnRunsSocred(Player runner)
		{
			AddBatter(runner, BatterRecord.Type.Runs, 1);
			AddPitcher(PitcherRecord.Type.ER, 1);
		}

		public static void OnRunsBattedIn(Player batter, int runs)
		{
			AddBatter(batter, BatterRecord.Type.RBI, runs);
		}

		public static void OnStolenBase(Player runner, bool success)
		{
			AddBatter(runner, BatterRecord.Type.StealTry, 1);
			if (success) AddBatter(runner, BatterRecord.Type.StealSuccess, 1);
		}

		//-- Desc : a substitute comes in: he has played in the game (as batter or as pitcher)
		public static void OnChangePlayer(Player inPlayer, Player outPlayer, bool isBatter)
		{
			if (current == null || inPlayer == null) return;
			current.EnsureRecorder(inPlayer);
			if (isBatter)
				inPlayer.recorder.SetRecord(BatterRecord.Type.Game, 1);
			else
				inPlayer.recorder.SetRecord(PitcherRecord.Type.Game, 1);
		}

		//-- Desc : a situation of the game (hit, out, change ...) of a player; extraValue: runs on it
		public static void OnSituation(GameSituationType type, Player player, int extraValue = 0)
		{
			if (current == null || player == null) return;
			GameManager gm = current.gameMgr;
			GameSituationInfo info = new GameSituationInfo();
			info.sequence = ++current.situationSequence;
			info.cardTID = player.cardTID;
			info.inning = gm.gameInfo.inning;
			info.inningType = gm.gameInfo.inningType;
			info.situation = type;
			info.position = player.position;
			info.index = player.batterIdx;
			info.overall = player.gameOverall;
			info.extraValue = extraValue;
			// a network game sends its situations and gets the game's list back from the server
			if (gm.isNetworkGame)
			{
				if (gm.sendSituation != null) gm.sendSituation.Happend(info);
			}
			else if (gm.gameSituation != null)
			{
				gm.gameSituation.Happend(info);
			}
			if (gm.gameKeeper != null) gm.gameKeeper.AddSituation(info);
		}

		//-- Desc : record of the current pitcher in the current half inning
		public static PitcherRecord InningPitcherRecord()
		{
			return current == null ? new PitcherRecord() : current.inningPitcherRecord;
		}

		#endregion

		private static void OnHit(Player batter, BatterRecord.Type type)
		{
			AddBatter(batter, BatterRecord.Type.Bat, 1);
			AddBatter(batter, type, 1);
			AddPitcher(PitcherRecord.Type.OpponentBat, 1);
			AddPitcher(PitcherRecord.Type.PHit, 1);
		}

		private static void AddBatter(Player player, BatterRecord.Type type, int value)
		{
			if (player == null || value <= 0) return;
			if (current != null) current.EnsureRecorder(player);
			if (player.recorder != null) player.recorder.SetRecord(type, value, true);
		}

		private static void AddPitcher(PitcherRecord.Type type, int value)
		{
			if (current == null || value <= 0) return;
			Player pitcher = current.curPitcher ?? current.gameMgr.defenseTeam.pitcher;
			if (pitcher == null) return;
			current.EnsureRecorder(pitcher);
			pitcher.recorder.SetRecord(type, value, true);
			current.inningPitcherRecord.AddRecord(type, value);
		}

		private void AttachRecorders(TeamData data)
		{
			foreach (Player player in TeamPlayers(data.team))
				EnsureRecorder(player);
		}

		//-- Desc : gives the player a recorder (under the team of the side that fields him, with his main position) and puts his records in his team record
		private void EnsureRecorder(Player player)
		{
			if (player == null) return;
			TeamData data = player.isHomeTeam ? homeTeam : awayTeam;
			if (player.recorder == null)
			{
				int uID = player.playerBase == null ? 0 : player.playerBase.cardUID;
				player.recorder = new PlayerRecorder(uID, player.cardTID, data == null ? player.teamTID : data.record.teamTID);
				if (player.playerBase != null)
				{
					player.recorder.batterRecord.SetBaseInfo((int)player.playerBase.mainPosition);
					player.recorder.pitcherRecord.SetBaseInfo((int)player.playerBase.mainPosition);
				}
			}
			if (data == null) return;
			if (!data.record.batterRecords.Contains(player.recorder.batterRecord)) data.record.InsertBatterRecord(player.recorder.batterRecord);
			if (!data.record.pitcherRecords.Contains(player.recorder.pitcherRecord)) data.record.InsertPitcherRecord(player.recorder.pitcherRecord);
		}

		private void MarkGame(Team team)
		{
			if (team == null || team.batters == null) return;
			foreach (Player batter in team.batters)
			{
				if (batter == null || batter.batterPos == PlayerPosition.Max) continue;		// the bench has not played yet
				EnsureRecorder(batter);
				batter.recorder.SetRecord(BatterRecord.Type.Game, 1);
			}
			Player pitcher = team.pitcher;
			if (pitcher != null)
			{
				EnsureRecorder(pitcher);
				pitcher.recorder.SetRecord(PitcherRecord.Type.Game, 1);
			}
		}

		private static IEnumerable<Player> TeamPlayers(Team team)
		{
			if (team == null) yield break;
			if (team.batters != null) foreach (Player p in team.batters) if (p != null) yield return p;
			if (team.pitchers != null) foreach (Player p in team.pitchers) if (p != null) yield return p;
		}

		private static int StarterTID(Team team)
		{
			return (team == null || team.pitcher == null) ? 0 : team.pitcher.cardTID;
		}

		//-- Desc : win to the winning team's starter (the last pitcher when the starter got fewer than 15 outs), loss to the losing team's starter
		private void DecidePitchers()
		{
			if (winPitcherTID != 0 || losePitcherTID != 0) return;
			int away = gameMgr.gameInfo.awayScore;
			int home = gameMgr.gameInfo.homeScore;
			if (away == home) return;
			Team winner = away > home ? gameMgr.awayTeam : gameMgr.homeTeam;
			Team loser = away > home ? gameMgr.homeTeam : gameMgr.awayTeam;
			int winStarter = away > home ? awayStarterTID : homeStarterTID;
			int loseStarter = away > home ? homeStarterTID : awayStarterTID;

			Player starter = FindPlayer(winner, winStarter);
			if (starter != null && starter.recorder != null && starter.recorder.GetRecord(PitcherRecord.Type.Outs) >= 15)
				winPitcherTID = winStarter;
			else
				winPitcherTID = winner.pitcher == null ? winStarter : winner.pitcher.cardTID;
			losePitcherTID = loseStarter;

			Player win = FindPlayer(winner, winPitcherTID);
			if (win != null && win.recorder != null) win.recorder.SetRecord(PitcherRecord.Type.Win, 1);
			Player lose = FindPlayer(loser, losePitcherTID);
			if (lose != null && lose.recorder != null) lose.recorder.SetRecord(PitcherRecord.Type.Lose, 1);
		}

		private static Player FindPlayer(Team team, int cardTID)
		{
			foreach (Player p in TeamPlayers(team))
				if (p.cardTID == cardTID) return p;
			return null;
		}
	}
}
