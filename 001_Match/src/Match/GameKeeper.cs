/*
 * Holds the match state that a server-kept mode reports at a turn end, a game end or an inning
 * change. The static OnSend methods act on the keeper made most recently and call Gather first.
 * Gather copies the inning, counts, pitcher, runners and pitcher decisions from GameManager, and
 * turns each player's records into increments since the last gather. Control then passes to the
 * delegate installed for the mode, which reads this state through the public properties. Reset
 * afterwards empties the per-team lists and the situations; Clear also forgets what was sent and
 * detaches the keeper.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;

namespace Match
{
	//-- Desc : keeps a match of a server-kept mode (my club, league) in step with the server: at each turn end it gathers
	//          the inning, counts, runners, the records and situations since the last send, and sends them through the
	//          delegates Instance.OnLinkProtocol sets for the mode
	public class GameKeeper
	{
		/// <summary>
		/// Every static wrapper answers Result.Failed when its delegate is unset, so a mode that
		/// installs none sends nothing.
		/// </summary>
		public delegate Result OnSend();
		public delegate Result OnRecv(PacketRead reader);
		public delegate Result OnSendPlayerChange(FieldType fieldType, List<ChangeData> listData);
		public delegate Result OnSendPlayType(PlayType playType);

		public static OnSend onSendTurnEnd;
		public static OnSend onSendGameEnd;
		public static OnSend onSendInningChange;
		public static OnRecv onRecvInningChange;
		public static OnSendPlayerChange onSendPlayerChange;
		public static OnRecv onRecvPlayerChange;
		public static OnSendPlayType onSendPlayType;

		/// <summary>
		/// Each constructor sets this, so the latest keeper takes the sends; Clear unsets it only
		/// while it still points at the keeper being cleared.
		/// </summary>
		private static GameKeeper current;			//!< keeper of the running match
		private static bool pauseInningChange;		//!< waiting for the server to confirm an inning change

		//-- Desc : the records of one team since the last send
		public class TeamData
		{
			public List<xPlayerRecord> pitcherRecords = new List<xPlayerRecord>();
			public List<xPlayerRecord> batterRecords = new List<xPlayerRecord>();
			public List<xStreakRecord> streakRecords = new List<xStreakRecord>();

			public void Clear()
			{
				pitcherRecords.Clear();
				batterRecords.Clear();
				streakRecords.Clear();
			}
		}

		/// <summary>
		/// Holds, per player, the record array as of the last gather; Diff compares against it so
		/// that only growth is sent.
		/// </summary>
		private Dictionary<Player, int[]> sentBatter = new Dictionary<Player, int[]>();		//!< records already sent
		private Dictionary<Player, int[]> sentPitcher = new Dictionary<Player, int[]>();
		private List<GameSituationInfo> situations = new List<GameSituationInfo>();

		public GameManager gameMgr { get; private set; }
		public TeamData awayTeamData { get; private set; }
		public TeamData homeTeamData { get; private set; }
		/// <summary>
		/// Gives the home team's data when the home team is the user's, otherwise the away team's.
		/// </summary>
		public TeamData userTeamData { get { return gameMgr.homeTeam.isMyTeam ? homeTeamData : awayTeamData; } }

		public int playInning { get; private set; }
		public InningType playInningType { get; private set; }
		public int playInningScore { get; private set; }
		public int pitchCount { get; private set; }
		public int batterIndex { get; private set; }
		public int outCount { get; private set; }
		public int strikeCount { get; private set; }
		public int ballCount { get; private set; }
		public xRunnerData runner_01Base { get; private set; }
		public xRunnerData runner_02Base { get; private set; }
		public xRunnerData runner_03Base { get; private set; }
		public int winPitcherID { get; private set; }
		public int losePitcherID { get; private set; }
		public int savePitcherID { get; private set; }
		public UserPlayPattern userPlayPattern { get { return gameMgr.userPlayPattern; } }
		public int situationCount { get { return situations.Count; } }

		public GameKeeper(GameManager gm)
		{
			gameMgr = gm;
			awayTeamData = new TeamData();
			homeTeamData = new TeamData();
			// Empty bases are runners with card 0, the same value Runner gives when no player
			// stands on a base.
			runner_01Base = new xRunnerData(0, 0);
			runner_02Base = new xRunnerData(0, 0);
			runner_03Base = new xRunnerData(0, 0);
			current = this;
			pauseInningChange = false;
		}

		public void Clear()
		{
			Reset();
			sentBatter.Clear();
			sentPitcher.Clear();
			// After this, the static turn, game and inning sends fail until another keeper is
			// constructed.
			if (current == this) current = null;
		}

		//-- Desc : after a send: what was sent is not sent again
		public void Reset()
		{
			awayTeamData.Clear();
			homeTeamData.Clear();
			situations.Clear();
		}

		public GameSituationInfo GetSituation(int index)
		{
			// Out-of-range indexes give null rather than throwing.
			return (0 <= index && index < situations.Count) ? situations[index] : null;
		}

		//-- Desc : a situation to send with the next turn end (GameRecorder.OnSituation)
		internal void AddSituation(GameSituationInfo info)
		{
			if (info != null) situations.Add(info);
		}

		public void LOG_GameTurnEnd()
		{
			Debug.LogFormat("[KEEPER] turn end : {0}{1} score({2}) out({3}) S({4}) B({5}) batter({6}) pitch({7}) runner({8},{9},{10})",
				playInning, playInningType, playInningScore, outCount, strikeCount, ballCount, batterIndex, pitchCount,
				runner_01Base.cardTID, runner_02Base.cardTID, runner_03Base.cardTID);
		}

		public void LOG_GameRecords()
		{
			LogRecords("away pitcher", awayTeamData.pitcherRecords);
			LogRecords("home pitcher", homeTeamData.pitcherRecords);
			LogRecords("away batter", awayTeamData.batterRecords);
			LogRecords("home batter", homeTeamData.batterRecords);
		}

		public void LOG_GameSituations()
		{
			foreach (GameSituationInfo info in situations) Debug.Log("[KEEPER] " + info);
		}

		private static void LogRecords(string title, List<xPlayerRecord> list)
		{
			foreach (xPlayerRecord rec in list)
				Debug.LogFormat("[KEEPER] {0} card({1}) type({2}) value({3})", title, rec.cardTID, rec.recordType, rec.recordValue);
		}

		#region static sends

		public static Result OnSend_INGAME_TURNEND()
		{
			// Gather runs before the delegate, so the delegate sees the state as of this call.
			if (current == null || onSendTurnEnd == null) return Result.Failed;
			current.Gather();
			return onSendTurnEnd();
		}

		public static Result OnSend_INGAME_GAMEEND()
		{
			if (current == null || onSendGameEnd == null) return Result.Failed;
			current.Gather();
			return onSendGameEnd();
		}

		//-- Desc : asks the server to confirm the inning change; play waits (IsPauseInningChange) until the answer
		public static Result OnSend_INGAME_INNING_CHANGE()
		{
			if (current == null || onSendInningChange == null) return Result.Failed;
			current.Gather();
			Result result = onSendInningChange();
			// The wait is set only when the send succeeded and a receive handler exists to end it;
			// a failed send leaves the flag false.
			pauseInningChange = result.isOK && onRecvInningChange != null;
			return result;
		}

		public static Result OnRecv_INGAME_INNING_CHANGE(PacketRead reader)
		{
			// The wait ends as soon as any answer arrives, before the handler runs and even when
			// no handler is installed.
			pauseInningChange = false;
			return onRecvInningChange == null ? Result.Failed : onRecvInningChange(reader);
		}

		public static Result OnSend_INGAME_PLAYER_CHANGE(FieldType fieldType, List<ChangeData> listData)
		{
			if (onSendPlayerChange == null) return Result.Failed;
			return onSendPlayerChange(fieldType, listData);
		}

		public static Result OnRecv_INGAME_PLAYER_CHANGE(PacketRead reader)
		{
			return onRecvPlayerChange == null ? Result.Failed : onRecvPlayerChange(reader);
		}

		public static Result OnSend_INGAME_PLAYTYPE(PlayType playType)
		{
			if (onSendPlayType == null) return Result.Failed;
			return onSendPlayType(playType);
		}

		public static bool IsPauseInningChange() { return pauseInningChange; }
		public static void UnPauseInningChange() { pauseInningChange = false; }

		#endregion

		//-- Desc : the state of the match now and the records since the last send
		private void Gather()
		{
			// Counts and inning come straight from GameInfo. The pitch count and the runners'
			// pitcher belong to the defense team's current pitcher, and are 0 when there is none.
			GameInfo info = gameMgr.gameInfo;
			playInning = info.inning;
			playInningType = info.inningType;
			playInningScore = info.inningScore;
			outCount = info.outCount;
			strikeCount = info.strikeCount;
			ballCount = info.ballCount;
			Player pitcher = gameMgr.defenseTeam.pitcher;
			pitchCount = pitcher == null ? 0 : pitcher.pitchCount;
			batterIndex = gameMgr.attackTeam.curBattingOrder;
			int pitcherTID = pitcher == null ? 0 : pitcher.cardTID;
			runner_01Base = Runner(E_PLAYER_POSITION.ePP_RUNNER_1B, pitcherTID);
			runner_02Base = Runner(E_PLAYER_POSITION.ePP_RUNNER_2B, pitcherTID);
			runner_03Base = Runner(E_PLAYER_POSITION.ePP_RUNNER_3B, pitcherTID);

			// Without a recorder, the pitcher decisions keep whatever the last gather left.
			if (gameMgr.gameRecorder != null)
			{
				winPitcherID = gameMgr.gameRecorder.winPitcherTID;
				losePitcherID = gameMgr.gameRecorder.losePitcherTID;
				savePitcherID = gameMgr.gameRecorder.savePitcherTID;
			}

			GatherTeam(gameMgr.awayTeam, awayTeamData);
			GatherTeam(gameMgr.homeTeam, homeTeamData);
		}

		private xRunnerData Runner(E_PLAYER_POSITION role, int pitcherTID)
		{
			// A base with no player, or a match with no player manager, gives card 0 and pitcher
			// 0.
			Player runner = gameMgr.playerMgr == null ? null : gameMgr.playerMgr.GetPlayer(role);
			return runner == null ? new xRunnerData(0, 0) : new xRunnerData(runner.cardTID, pitcherTID);
		}

		private void GatherTeam(Team team, TeamData data)
		{
			if (team == null) return;
			List<Player> players = new List<Player>();
			// Batters and pitchers are merged into one list; a player found in both is taken once,
			// and null entries are skipped.
			if (team.batters != null) foreach (Player p in team.batters) if (p != null && !players.Contains(p)) players.Add(p);
			if (team.pitchers != null) foreach (Player p in team.pitchers) if (p != null && !players.Contains(p)) players.Add(p);

			foreach (Player player in players)
			{
				if (player.recorder == null) continue;
				Diff(player, player.recorder.batterRecord.record, sentBatter, data.batterRecords);
				Diff(player, player.recorder.pitcherRecord.record, sentPitcher, data.pitcherRecords);
				// Streak records are sent only for the user's team and carry the whole current
				// value per streak index, not an increment. Indexes whose ongoing and maximum are
				// both 0 are left out.
				if (team.isMyTeam && player.recorder.streakRecord != null)
				{
					StreakRecord.Value[] values = player.recorder.streakRecord.record;
					for (int i = 0; i < values.Length; ++i)
					{
						if (values[i].ongoing == 0 && values[i].maximum == 0) continue;
						xStreakRecord rec = new xStreakRecord(player.cardTID, i, 0);
						rec.recordValue = values[i];
						data.streakRecords.Add(rec);
					}
				}
			}
		}

		//-- Desc : the records that grew since the last send, as increments
		private static void Diff(Player player, int[] now, Dictionary<Player, int[]> sent, List<xPlayerRecord> output)
		{
			int[] before;
			// A player seen for the first time is compared against zeros, so everything he has so
			// far counts as growth.
			if (!sent.TryGetValue(player, out before))
			{
				before = new int[now.Length];
				sent.Add(player, before);
			}
			for (int i = 0; i < now.Length; ++i)
			{
				// Example: a first gather with now [2,0,1] sends index 0 by 2 and index 2 by 1,
				// then stores [2,0,1]. A later now of [3,0,1] sends index 0 by 1 only. Values that
				// stay or fall send nothing and leave the stored value as it was.
				int delta = now[i] - before[i];
				if (delta <= 0) continue;
				// The unique ID is 0 when the player has no base data.
				int uID = player.playerBase == null ? 0 : player.playerBase.cardUID;
				output.Add(new xPlayerRecord(uID, player.cardTID, i, delta));
				before[i] = now[i];
			}
		}
	}
}
