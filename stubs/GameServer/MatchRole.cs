// Match-server role of the game-server stand-in (plain, not the real server): what the match server (ASERVER) does during a
// match with one client. The other side of the room does not play (E_PLAYER_STATUS says so), so the client runs that team as
// AI and is the main client. The match moves on through E_MATCH_STATUS as the client's own reports come in; after both
// N_MATCH_PREPARE2THROW_*_COMPLETE it sends E_MATCH_THROW with their fields; the packets only a server makes (batter admission,
// score, inning change, the result) come from a tally of what the reports say (ball count, outs, runs, batting order): no
// baseball rules beyond that tally. Runners are not tracked (each new batter comes up with the bases given as empty).
// Actions (N_MATCH_X) go to the room's other clients as E_MATCH_X; a pause, a player change and a ball count come back to all,
// and once no side holds a pause the match goes on.
using Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;

namespace GameServerStandIn
{
	public class MatchRole
	{
		// MatchStatus, MatchPlayerStatus and HitResult of the game (Match/Box_MatchFramework_Def.cs, Match/Box_Joystick.cs)
		const byte Start = 3, IntroComplete = 7, BatterAdmissionComplete = 9, TurnEnd = 14, TurnEndComplete = 15, InPlayEnd = 18,
			ScoreComplete = 20, ChangePlayerComplete = 22, ChangeInningComplete = 24, End = 26, Exit = 27;
		const byte Disconnect = 0, Play = 5;
		const byte Strike = 1, Ball = 2, HitByPitch = 3, Balls = 4, StrikeOut = 5, FlyOut = 6, BuntOut = 7, SacrificeFly = 8, GroundDouble = 11, Homerun = 12;
		const byte BaseH = 4;

		readonly GameServer server;
		readonly object sync = new object();

		// the room, as E_NETOWRKMATCH_MATCH_ENTER announced it
		int userField = 1, userID, opponentID, startInning = 9, finishInning = 9;

		// the tally
		int inning, half, outs, strikes, balls;
		readonly int[] order = new int[2], score = new int[2], hits = new int[2], walks = new int[2];
		readonly List<int[]> halfRuns = new List<int[]>();		// inning, half, runs
		byte[] pitcher, batter;
		bool thrown, swung, foul, batterSafe;
		byte result;
		int playOuts, playRuns;
		byte waiting;	// the status the match waits for (a report sent each frame counts once)
		byte userStatus, held;	// the user's last status (Play, or View while watching); the step a time-out held
		readonly bool[] paused = new bool[2];	// the sides (away, home) that called time

		public MatchRole(GameServer server)
		{
			this.server = server;
		}

		/// <summary>The room the server announced, in the layout of its mode (the reply file's <c>room</c> line): the user's field
		/// (0 away, 1 home; the championship's room has none: its user is the away seed that E_MATCH_MATCHING_CHAMP names), the
		/// rule's innings (1, 4, 9; 0 tie-break), the two users.</summary>
		public void OnRoom(byte[] enter, string layout)
		{
			lock (sync)
			{
				waiting = 0;		// a new match, started by the user's first N_PLAYER_STATUS
				userField = layout == "champ" ? 0 : enter[0];
				switch (enter[2])
				{
					case 9: startInning = 1; finishInning = 9; break;
					case 4: startInning = 6; finishInning = 9; break;
					case 0: startInning = 10; finishInning = 10; break;
					default: startInning = 9; finishInning = 9; break;
				}
				int p = 22;		// the quick room's, My Club's ("myclub": its emblems and recent record where the quick room has its record and match) and the championship's ("champ": its uniform's transform and extra values) alike
				int away = BitConverter.ToInt32(enter, p);
				p += 4 + 2 + BitConverter.ToUInt16(enter, p + 4) * 2 + 4 * 6 + 3 + 8;
				int home = BitConverter.ToInt32(enter, p);
				userID = userField == 1 ? home : away;
				opponentID = userField == 1 ? away : home;
			}
		}

		/// <summary>A packet of the match family from a client; true when the role took it.</summary>
		public bool OnPacket(NetworkStream from, GameServer.Received r)
		{
			lock (sync)
			{
				switch (r.name)
				{
					case "N_PLAYER_STATUS": OnPlayerStatus(from, r.body[0]); return true;
					case "N_MATCH_STATUS": OnStatus(from, r.body[0]); return true;
					case "N_MATCH_PREPARE2THROW_PITCHER_COMPLETE": pitcher = r.body; Throw(); return true;
					case "N_MATCH_PREPARE2THROW_BATTER_COMPLETE": batter = r.body; Throw(); return true;
					case "N_MATCH_THROWEND": result = r.body[0]; swung = false; break;		// no ball in play (a swing missed)
					case "N_MATCH_SWING": swung = true; result = r.body[43]; foul = r.body[44] != 0; break;
					case "N_MATCH_DEFENDER_BASE_REACH":
					case "N_MATCH_DEFENDER_BASE_TAG":
						if (r.body[0] <= 3 && r.body[2] != 0) playOuts++;
						break;
					case "N_MATCH_ATTACKER_BASE_REACH": if (r.body[2] == BaseH) playRuns++; batterSafe |= r.body[0] == 0; break;
					case "N_MATCH_BALL_COUNT":
						strikes = r.body[1]; balls = r.body[2];
						server.SendAll(r.name.Replace("N_", "E_"), Bytes(w => { w.Write((byte)outs); w.Write((byte)strikes); w.Write((byte)balls); w.Write(new byte[8]); }));
						return true;
					case "N_MATCH_PAUSE":
						bool away = r.body[2] != 0, wasPaused = paused[0] || paused[1];
						paused[away ? 0 : 1] = r.body[1] != 0;
						server.SendAll("E_MATCH_PAUSE", Bytes(w => { w.Write((byte)(paused[1] ? 1 : 0)); w.Write((byte)(paused[0] ? 1 : 0)); w.Write(0); w.Write(0); }));	// home first, as the counts (Recv_E_MATCH_PAUSE reads the user's own flag first when he is home)
						if (wasPaused && !paused[0] && !paused[1])
							Resume(away);
						return true;
					case "N_MATCH_PLAYER_CHANGE":
						server.SendAll("E_MATCH_PLAYER_CHANGE", Bytes(w => { w.Write((byte)0); w.Write(r.body); }));
						return true;
				}
			}
			string echo = "E_" + r.name.Substring(2);
			if (!r.name.StartsWith("N_MATCH_") || echo == "E_MATCH_PLAYPATTERN" || echo == "E_MATCH_SITUATION" || echo == "E_MATCH_DEFENDER_ERROR" || echo == "E_MATCH_LATENCY")
				return false;
			server.SendOthers(from, echo, r.body);
			return true;
		}

		//-- the user's status, with the other side not playing; the first one starts the match (the room's start, the rule's first half)
		void OnPlayerStatus(NetworkStream from, byte status)
		{
			int homeID = userField == 1 ? userID : opponentID, awayID = userField == 1 ? opponentID : userID;
			byte homeStatus = userField == 1 ? status : Disconnect, awayStatus = userField == 1 ? Disconnect : status;
			userStatus = status;
			server.Send(from, "E_PLAYER_STATUS", Bytes(w => { w.Write(homeID); w.Write(homeStatus); w.Write(awayID); w.Write(awayStatus); }));
			if (waiting != 0 || status != Play)
				return;
			inning = startInning; half = 0; outs = strikes = balls = 0;
			paused[0] = paused[1] = false;
			Array.Clear(order, 0, 2); Array.Clear(score, 0, 2); Array.Clear(hits, 0, 2); Array.Clear(walks, 0, 2);
			halfRuns.Clear();
			Status(from, Start);
			waiting = Start;
		}

		void OnStatus(NetworkStream from, byte status)
		{
			if (status == Exit)
			{
				server.SendAll("E_MATCH_GAME_RESULT", Result());
				return;
			}
			if (status == TurnEndComplete && waiting == InPlayEnd)
				waiting = TurnEndComplete;		// a foul ends the turn on the client's own
			if (status != waiting)
				return;
			switch (status)
			{
				case Start: Status(from, 6); waiting = IntroComplete; break;		// Intro
				case IntroComplete: Admission(); break;
				case BatterAdmissionComplete: Prepare(); break;
				case InPlayEnd:
					thrown = false;
					if (result == Homerun && !foul) playRuns++;
					if (playRuns > 0)
					{
						score[half] += playRuns;
						halfRuns.Add(new[] { inning, half, playRuns });
						server.SendAll("E_MATCH_GAME_SCORE", new[] { (byte)score[0], (byte)score[1] });
						waiting = ScoreComplete;
					}
					else
						Status(null, TurnEnd);
					break;
				case ScoreComplete: Status(null, TurnEnd); break;
				case TurnEndComplete: NextTurn(); break;
				case ChangeInningComplete: Admission(); break;
				case ChangePlayerComplete: PlayOn(); break;
			}
		}

		void Status(NetworkStream to, byte status)
		{
			if (to != null) server.Send(to, "E_MATCH_STATUS", new[] { status });
			else server.SendAll("E_MATCH_STATUS", new[] { status });
			if (status == TurnEnd) waiting = TurnEndComplete;
		}

		void Admission()
		{
			server.SendAll("E_MATCH_BATTER_ADMISSION", Bytes(w =>
			{
				w.Write((byte)order[half]);
				w.Write(new byte[10]);		// the batter's at-bats, singles, doubles, triples, home runs
				w.Write(new byte[12]);		// the runners on 1B, 2B, 3B
				w.Write((byte)inning); w.Write((byte)half);
			}));
			waiting = BatterAdmissionComplete;
		}

		void Prepare()
		{
			pitcher = batter = null;
			swung = foul = batterSafe = false;
			result = 0; playOuts = playRuns = 0;
			thrown = true;
			server.SendAll("E_MATCH_PREPARE2THROW", new byte[0]);
			waiting = InPlayEnd;
		}

		//-- both sides ready: the pitch as the pitcher set it, with the runners' steals
		void Throw()
		{
			if (pitcher == null || batter == null || !thrown || waiting != InPlayEnd)
				return;
			byte[] pitch = Bytes(w => { w.Write(pitcher, 0, 28); w.Write(batter, 0, 15); w.Write(pitcher, 28, 4); });
			pitcher = batter = null;
			thrown = false;
			server.SendAll("E_MATCH_THROW", pitch);
		}

		//-- both sides back from their time-out: play on (E_MATCH_PLAYER_CHANGE 1: the clients put the players, changed or not, on the
		//   field; a watching client shows the change first, its ChangePlayer state, and reports it complete)
		void Resume(bool away)
		{
			server.SendAll("E_MATCH_PLAYER_CHANGE", new byte[] { 1, (byte)(away ? 1 : 0) });
			held = waiting;
			if (userStatus > Play)
				waiting = ChangePlayerComplete;
			else
				PlayOn();
		}

		//-- from the step the pause held: the batter's admission, or the pitch not yet thrown
		void PlayOn()
		{
			waiting = held;
			if (waiting == BatterAdmissionComplete) Admission();
			else if (waiting == InPlayEnd && thrown) Prepare();
		}

		//-- the turn's tally: the count, the outs, the next batter; then the next pitch, batter, half or the end
		void NextTurn()
		{
			bool inPlay = swung && (!foul || result == FlyOut || result == BuntOut);
			bool next = inPlay || result == StrikeOut || result == Balls || result == HitByPitch;
			if (result == Strike || (swung && foul && !inPlay)) strikes = Math.Min(strikes + 1, 2);
			if (result == Ball) balls++;
			if (result == StrikeOut) playOuts++;
			if (inPlay && playOuts == 0 && (result >= FlyOut && result <= SacrificeFly || result > SacrificeFly && result <= GroundDouble && !batterSafe))
				playOuts = result == GroundDouble ? 2 : 1;		// the out the ball in play was judged (a caught fly; a grounder the batter did not beat), where no base report told it
			if (result == Balls || result == HitByPitch) walks[half]++;
			if (inPlay && playOuts == 0) hits[half]++;
			outs += playOuts;
			server.log?.Invoke(string.Format("tally result {0} swung {1} foul {2} playOuts {3} outs {4} s {5} b {6}", result, swung, foul, playOuts, outs, strikes, balls));
			if (next) { strikes = balls = 0; order[half] = (order[half] + 1) % 9; }

			if (GameEnd())
			{
				Status(null, End);
				waiting = Exit;
			}
			else if (outs >= 3)
			{
				half ^= 1;
				if (half == 0) inning++;
				outs = strikes = balls = 0;
				server.SendAll("E_MATCH_INNING_CHANGE", Bytes(w =>
				{
					w.Write((byte)order[half]); w.Write((byte)half); w.Write((byte)inning);
					w.Write((ushort)hits[0]); w.Write((ushort)0); w.Write((ushort)walks[0]);
					w.Write((ushort)hits[1]); w.Write((ushort)0); w.Write((ushort)walks[1]);
					w.Write((byte)score[0]); w.Write((byte)score[1]);
				}));
				waiting = ChangeInningComplete;
			}
			else if (next)
				Admission();
			else
				Prepare();
		}

		//-- as the client's GameInfo.IsGameEnd: the home side ahead once the last inning's top is over, or a half of it (or later) ending with a leader
		bool GameEnd()
		{
			int limit = finishInning >= 9 ? finishInning + 3 : finishInning;
			if (inning < finishInning) return false;
			bool halfOver = outs >= 3;
			if (half == 0) return halfOver && score[1] > score[0];
			if (score[1] > score[0]) return true;
			return halfOver && (score[0] != score[1] || inning >= limit);
		}

		//-- E_MATCH_GAME_RESULT: the last inning, each half's runs; the players' lists and records are empty (counts 0); then the rest
		//   of the mode's result (My Club's points, rewards, money) from the replies' E_MATCH_GAME_RESULT.txt, else zeros
		byte[] Result()
		{
			return Bytes(w =>
			{
				w.Write((byte)0); w.Write((byte)0); w.Write((byte)userField); w.Write((byte)0);
				w.Write((byte)half); w.Write((byte)inning); w.Write((byte)0);
				w.Write((short)halfRuns.Count);
				foreach (int[] h in halfRuns) { w.Write((byte)h[0]); w.Write((byte)h[1]); w.Write((short)h[2]); }
				w.Write(new byte[8 + 12 + 1]);		// the players' lists, changes and records, the win, lose and save pitchers, the situations
				w.Write(server.LoadReply("E_MATCH_GAME_RESULT").payload);
			});
		}

		static byte[] Bytes(Action<BinaryWriter> write)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			write(w);
			w.Flush();
			return m.ToArray();
		}
	}
}
