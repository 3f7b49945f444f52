/*
 * Carries match events for a networked baseball game between the local game state and the network,
 * in both directions. Incoming packets enter through OnRecvMessageAx, which picks a Recv_ handler
 * by protocol type. Each handler reads its fields in a fixed order, writes them into GameInfo, the
 * teams, the player and runner managers or the defense core manager, and usually ends by switching
 * GameManager's state. The OnSend_ methods write local state into a PacketWriter from
 * NetworkManager.PacketEx and send it with SendPacketAx. Most of them return early unless this
 * client controls or AI-drives the relevant side, or the game is in a permitted state. Every piece
 * of state is reached through the GameManager given to the constructor, and nothing is cached
 * here.
 */
using Net;
using System.Collections.Generic;
using UnityEngine;
namespace Match
{
    /// <summary>
    /// Holds no match data of its own. Each accessor below forwards to the GameManager at the
    /// moment it is called, so after an inning switch attackTeam and defenseTeam give whatever the
    /// manager holds then.
    /// </summary>
    public class MatchProtocol
	{
		/// <summary>
		/// The manager passed here is the single source for game info, teams and sub-managers. Its
		/// members must exist before any packet is sent or handled, because the accessors
		/// dereference them without checks.
		/// </summary>
		public MatchProtocol(GameManager gm)
		{
			this.gameMgr = gm;
		}
		/// <summary>
		/// Resolved through the Singleton accessor on every use rather than stored, so each send
		/// uses whatever NetworkManager instance the singleton currently holds.
		/// </summary>
		public NetworkManager netMgr
		{
			get
			{
				return Singleton<NetworkManager>.Inst;
			}
		}
		protected GameManager gameMgr { get; set; }
		protected GameInterface gameInterface
		{
			get
			{
				return this.gameMgr.gameInterface;
			}
		}
		protected PlayerManager playerMgr
		{
			get
			{
				return this.gameMgr.playerMgr;
			}
		}
		protected GameInfo gameInfo
		{
			get
			{
				return this.gameMgr.gameInfo;
			}
		}
		protected Team defenseTeam
		{
			get
			{
				return this.gameMgr.defenseTeam;
			}
		}
		protected Team attackTeam
		{
			get
			{
				return this.gameMgr.attackTeam;
			}
		}
		/// <summary>
		/// Gate for attack-side sends such as swing, bunt, throw end, hit and base runs. It is
		/// false outside a network game, so in that case those OnSend_ methods return without
		/// writing anything.
		/// </summary>
		private bool isAttackControl
		{
			get
			{
				return this.gameMgr.isNetworkGame && (this.gameMgr.attackTeam.isControl || this.gameMgr.attackTeam.isAI);
			}
		}
		/// <summary>
		/// Gate for defense-side sends such as ball count, pitcher completion, defender moves,
		/// tags, situations and formation behaviour. Like the attack gate, it is false outside a
		/// network game.
		/// </summary>
		private bool isDefenseControl
		{
			get
			{
				return this.gameMgr.isNetworkGame && (this.gameMgr.defenseTeam.isControl || this.gameMgr.defenseTeam.isAI);
			}
		}
		/// <summary>
		/// Returns true when the type matched a case and its handler ran. For any type not listed
		/// it returns false and leaves the reader untouched. Each handler consumes its own payload
		/// in the order it expects.
		/// </summary>
		public bool OnRecvMessageAx(Net.PROTOCOL_TYPE_AX pType, PacketRead reader)
		{
			switch (pType)
			{
                
			case Net.PROTOCOL_TYPE_AX.E_MATCH_STATUS:
				this.Recv_E_MATCH_STATUS(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_PLAYER_STATUS:
				this.Recv_E_PLAYER_STATUS(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_INFO:
				this.Recv_E_MATCH_INFO(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_BATTER_ADMISSION:
				this.Recv_E_MATCH_BATTER_ADMISSION(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_RUNNER_INFO:
				this.Recv_E_MATCH_RUNNER_INFO(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_BALL_COUNT:
				this.Recv_E_MATCH_BALL_COUNT(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_PREPARE2THROW:
				this.Recv_E_MATCH_PREPARE2THROW(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_PREPARE2THROW_PITCHER_COMPLETE:
				this.Recv_E_MATCH_PREPARE2THROW_PITCHER_COMPLETE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_THROW:
				this.Recv_E_MATCH_THROW(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_THROWEND:
				this.Recv_E_MATCH_THROWEND(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_BUNT:
				this.Recv_E_MATCH_BUNT(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_SWING:
				this.Recv_E_MATCH_SWING(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_HIT:
				this.Recv_E_MATCH_HIT(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_ATTACKER_BASE_REACH:
				this.Recv_E_MATCH_ATTACKER_BASE_REACH(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_ATTACKER_CHANGE_TOBASE:
				this.Recv_E_MATCH_ATTACKER_CHANGE_TOBASE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_RUN_TO_BASE:
				this.Recv_E_MATCH_DEFENDER_RUN_TO_BASE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_THROW:
				this.Recv_E_MATCH_DEFENDER_THROW(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_BASE_REACH:
				this.Recv_E_MATCH_DEFENDER_BASE_REACH(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_BASE_TAG:
				this.Recv_E_MATCH_DEFENDER_BASE_TAG(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_SWITCH_DEFFORM:
				this.Recv_E_MATCH_SWITCH_DEFFORM(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_PAUSE:
				this.Recv_E_MATCH_PAUSE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_INNING_CHANGE:
				this.Recv_E_MATCH_INNING_CHANGE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_PLAYER_CHANGE:
				this.Recv_E_MATCH_PLAYER_CHANGE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_SCORE:
				this.Recv_E_MATCH_GAME_SCORE(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_EMOTICON:
				this.Recv_E_MATCH_EMOTICON(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_SITUATION:
				this.Recv_E_MATCH_SITUATION(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_TEAM_ADJUST:
				this.Recv_E_MATCH_TEAM_ADJUST(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_TAG:
				this.Recv_E_MATCH_TAG(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_BM_USER_OUT:
				this.Recv_E_BM_USER_OUT(reader);
				break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_FORMATION_BEHAV:
				this.Recv_E_MATCH_FORMATION_BEHAV(reader);
				break;
			default:
				return false;
			}
			return true;
		}

		/// <summary>
		/// The local matchStatus is set before the packet is built, so local code sees the new
		/// status even though the server has not yet answered. The status goes out as one byte, and
		/// no control gate applies, so any client can report it.
		/// </summary>
		public void OnSend_N_MATCH_STATUS(MatchStatus status)
		{
			this.gameInfo.matchStatus = status;
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_STATUS, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)status);
			packetWriter.SendPacketAx(false);
		}
		/// <summary>
		/// The status byte is read before the Max check, so the reader is consumed even when the
		/// packet is then ignored. Once local status has reached Max, every later status packet is
		/// dropped.
		/// </summary>
		private void Recv_E_MATCH_STATUS(PacketRead reader)
		{
			MatchStatus matchStatus = (MatchStatus)reader.ReadByte();
			if (this.gameInfo.matchStatus == MatchStatus.Max)
			{
				return;
			}
			this.gameInfo.matchStatus = matchStatus;
			// Only these five statuses trigger a reaction. Any other value changes matchStatus and
			// nothing else.
			switch (this.gameInfo.matchStatus)
			{
			case MatchStatus.Start:
				// A received Start is echoed back through OnSend_N_MATCH_STATUS, which also writes
				// Start into matchStatus a second time.
				this.OnSend_N_MATCH_STATUS(MatchStatus.Start);
				break;
			case MatchStatus.Intro:
				this.gameMgr.SetGameState(GameStateType.MatchInfo, true);
				break;
			case MatchStatus.TurnEnd:
				this.gameMgr.SetGameState(GameStateType.TurnEnd, true);
				break;
			case MatchStatus.End:
				this.gameMgr.SetGameState(GameStateType.GameEnd, true);
				break;
			case MatchStatus.Prepare2Throw:
				this.gameMgr.SetGameState(GameStateType.Ready2Hit, true);
				break;
			}
		}
		public void OnSend_N_PLAYER_STATUS(MatchPlayerStatus status)
		{
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_PLAYER_STATUS, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)status);
			packetWriter.SendPacketAx(false);
		}
		/// <summary>
		/// The payload is two id/status pairs, home first and then away. Each status decides
		/// whether that team is driven by a player or by AI, and the pair together decides whether
		/// this client becomes mainClient and starts state synchronisation.
		/// </summary>
		private void Recv_E_PLAYER_STATUS(PacketRead reader)
		{
			int num = reader.ReadInt32();
			MatchPlayerStatus matchPlayerStatus = (MatchPlayerStatus)reader.ReadByte();
			int num2 = reader.ReadInt32();
			MatchPlayerStatus matchPlayerStatus2 = (MatchPlayerStatus)reader.ReadByte();
			this.gameMgr.homeTeam.matchPlayerState = matchPlayerStatus;
			this.gameMgr.awayTeam.matchPlayerState = matchPlayerStatus2;
			// A Play status gives the team player control. Any other status hands it to AI and
			// clears mainClient, which the branches below may set again.
			if (matchPlayerStatus == MatchPlayerStatus.Play)
			{
				this.gameMgr.homeTeam.controlType = ControlType.Player;
			}
			else
			{
				this.gameInfo.mainClient = false;
				this.gameMgr.homeTeam.controlType = ControlType.AI;
			}
			if (matchPlayerStatus2 == MatchPlayerStatus.Play)
			{
				this.gameMgr.awayTeam.controlType = ControlType.Player;
			}
			else
			{
				this.gameInfo.mainClient = false;
				this.gameMgr.awayTeam.controlType = ControlType.AI;
			}
			// Home in Init: if the away team is controlled here, or away is only viewing, this
			// client takes over as main client and synchronises match state. Otherwise a Play
			// reply is sent, but only when away is neither Init nor Ready; for example, away in
			// Wait gets the reply, while away in Ready gets none.
			if (matchPlayerStatus == MatchPlayerStatus.Init)
			{
				if (this.gameMgr.awayTeam.isControl || matchPlayerStatus2 == MatchPlayerStatus.View)
				{
					this.gameInfo.mainClient = true;
					this.gameMgr.OnSynchMatchState();
				}
				else if (matchPlayerStatus2 != MatchPlayerStatus.Init && matchPlayerStatus2 != MatchPlayerStatus.Ready)
				{
					this.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Play);
				}
			}
			else if (matchPlayerStatus == MatchPlayerStatus.View)
			{
				if (this.gameMgr.awayTeam.isControl)
				{
					this.gameInfo.mainClient = true;
					this.gameMgr.OnSynchMatchState();
				}
			}
			else if (matchPlayerStatus == MatchPlayerStatus.Wait)
			{
				if (this.gameMgr.awayTeam.isMyTeam)
				{
					this.gameInfo.mainClient = true;
				}
				if (this.gameMgr.homeTeam.isMyTeam && this.gameMgr.GetGameState() == GameStateType.StartWait)
				{
					this.gameMgr.SetGameState(GameStateType.Wait, true);
				}
			}
			else if (matchPlayerStatus != MatchPlayerStatus.Play)
			{
				if (this.gameMgr.awayTeam.isMyTeam)
				{
					this.gameInfo.mainClient = true;
				}
			}
			// Mirror of the home block, with the roles of the two teams swapped. Because it runs
			// second, its assignments to mainClient override those from the home block.
			if (matchPlayerStatus2 == MatchPlayerStatus.Init)
			{
				if (this.gameMgr.homeTeam.isControl || matchPlayerStatus == MatchPlayerStatus.View)
				{
					this.gameInfo.mainClient = true;
					this.gameMgr.OnSynchMatchState();
				}
				else if (matchPlayerStatus != MatchPlayerStatus.Init && matchPlayerStatus != MatchPlayerStatus.Ready)
				{
					this.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Play);
				}
			}
			else if (matchPlayerStatus2 == MatchPlayerStatus.View)
			{
				if (this.gameMgr.homeTeam.isControl)
				{
					this.gameInfo.mainClient = true;
					this.gameMgr.OnSynchMatchState();
				}
			}
			else if (matchPlayerStatus2 == MatchPlayerStatus.Wait)
			{
				if (this.gameMgr.homeTeam.isMyTeam)
				{
					this.gameInfo.mainClient = true;
				}
				if (this.gameMgr.awayTeam.isMyTeam && this.gameMgr.GetGameState() == GameStateType.StartWait)
				{
					this.gameMgr.SetGameState(GameStateType.Wait, true);
				}
			}
			else if (matchPlayerStatus2 != MatchPlayerStatus.Play)
			{
				if (this.gameMgr.homeTeam.isMyTeam)
				{
					this.gameInfo.mainClient = true;
				}
			}
			// When both sides are viewing, the client that owns the home team becomes main. This
			// runs last, so it overrides every earlier assignment in this method.
			if (matchPlayerStatus == MatchPlayerStatus.View && matchPlayerStatus2 == MatchPlayerStatus.View)
			{
				this.gameInfo.mainClient = this.gameMgr.homeTeam.isMyTeam;
				this.gameMgr.OnSynchMatchState();
			}
		}
		/// <summary>
		/// Applies a full match snapshot. The fixed read order is: view flag, match status, pitch
		/// counts, batting orders, inning, ball count, score table, four record blocks, lineup
		/// changes for each team, fixed ints, pitchers and pause counts. Any change to this order
		/// breaks alignment with every field after it.
		/// </summary>
		private void Recv_E_MATCH_INFO(PacketRead reader)
		{
			byte b = reader.ReadByte();
			// A first byte of 1 makes this client answer as a viewer. Any other value makes it
			// answer as a player.
			if (b == 1)
			{
				this.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.View);
			}
			else
			{
				this.OnSend_N_PLAYER_STATUS(MatchPlayerStatus.Play);
			}
			this.gameInfo.matchStatus = (MatchStatus)reader.ReadByte();
			// A Ready status is confirmed back to the server, and the game enters StartWait before
			// the rest of the snapshot is read.
			if (this.gameInfo.matchStatus == MatchStatus.Ready)
			{
				this.OnSend_N_MATCH_STATUS(MatchStatus.Ready);
				this.gameMgr.SetGameState(GameStateType.StartWait, true);
			}
			// The first int is the home pitch count and the second the away one, but the batting
			// order bytes that follow come home first (b2) and away second (b3). Each team's
			// pitcher must already exist, because IncPitchCount is called on it directly.
			int num = reader.ReadInt32();
			int num2 = reader.ReadInt32();
			byte b2 = reader.ReadByte();
			byte b3 = reader.ReadByte();
			this.gameMgr.awayTeam.SetBattingOrder(b3);
			this.gameMgr.homeTeam.SetBattingOrder(b2);
			this.gameMgr.awayTeam.pitcher.IncPitchCount(num2);
			this.gameMgr.homeTeam.pitcher.IncPitchCount(num);
			InningType inningType = (InningType)reader.ReadByte();
			byte b4 = reader.ReadByte();
			// Inning number and half are stored before ChangeInning runs, so the switch works from
			// the received values.
			this.gameInfo.SetInning(b4);
			this.gameInfo.SetInningType(inningType);
			this.gameMgr.ChangeInning(inningType, false);
			byte count = reader.ReadByte();
			byte count2 = reader.ReadByte();
			byte count3 = reader.ReadByte();
			this.gameInfo.SetOutCount(count);
			this.gameInfo.SetStrikeCount(count2);
			this.gameInfo.SetBallCount(count3);
			// Each score entry is an inning byte, an InningType byte and a 16-bit point value. A
			// count of zero leaves the score table as it was.
			int num3 = (int)reader.ReadInt16();
			for (int i = 0; i < num3; i++)
			{
				int num4 = (int)reader.ReadByte();
				int num5 = (int)reader.ReadByte();
				int point = (int)reader.ReadInt16();
				this.gameInfo.gameScore.SetInningScore(num4, (InningType)num5, point);
			}
			Player player = null;
			int num6 = 0;
			byte b5 = 0;
			byte b6 = 0;
			// Four blocks follow: home pitchers, home batters, away pitchers, away batters. Each
			// is a byte count and then (int id, byte record type, byte value) triples. Ids that
			// find no player, or a player without a recorder, are skipped, but their bytes are
			// still consumed.
			int num7 = (int)reader.ReadByte();
			for (int j = 0; j < num7; j++)
			{
				num6 = reader.ReadInt32();
				b5 = reader.ReadByte();
				b6 = reader.ReadByte();
				player = this.gameMgr.homeTeam.FindPitcher(num6);
				if (player != null && player.recorder != null)
				{
					player.recorder.SetRecord((PitcherRecord.Type)b5, (int)b6, false);
				}
			}
			num7 = (int)reader.ReadByte();
			for (int k = 0; k < num7; k++)
			{
				num6 = reader.ReadInt32();
				b5 = reader.ReadByte();
				b6 = reader.ReadByte();
				player = this.gameMgr.homeTeam.FindBatter(num6);
				if (player != null && player.recorder != null)
				{
					player.recorder.SetRecord((BatterRecord.Type)b5, (int)b6);
				}
			}
			num7 = (int)reader.ReadByte();
			for (int l = 0; l < num7; l++)
			{
				num6 = reader.ReadInt32();
				b5 = reader.ReadByte();
				b6 = reader.ReadByte();
				player = this.gameMgr.awayTeam.FindPitcher(num6);
				if (player != null && player.recorder != null)
				{
					player.recorder.SetRecord((PitcherRecord.Type)b5, (int)b6, false);
				}
			}
			num7 = (int)reader.ReadByte();
			for (int m = 0; m < num7; m++)
			{
				num6 = reader.ReadInt32();
				b5 = reader.ReadByte();
				b6 = reader.ReadByte();
				player = this.gameMgr.awayTeam.FindBatter(num6);
				if (player != null && player.recorder != null)
				{
					player.recorder.SetRecord((BatterRecord.Type)b5, (int)b6);
				}
			}
			// Lineup substitutions arrive away team first, then home team. Each is three ints, and
			// only the position and card ids are applied.
			num7 = (int)reader.ReadByte();
			for (int n = 0; n < num7; n++)
			{
				int playerTID = reader.ReadInt32();
				int posID = reader.ReadInt32();
				int cardTID = reader.ReadInt32();
				this.gameMgr.awayTeam.ChangePlayer(posID, cardTID);
			}
			num7 = (int)reader.ReadByte();
			for (int num8 = 0; num8 < num7; num8++)
			{
				int playerTID2 = reader.ReadInt32();
				int posID2 = reader.ReadInt32();
				int cardTID2 = reader.ReadInt32();
				this.gameMgr.homeTeam.ChangePlayer(posID2, cardTID2);
			}
			int value = reader.ReadInt32();
			int value2 = reader.ReadInt32();
			int value3 = reader.ReadInt32();
			int value4 = reader.ReadInt32();
			int value5 = reader.ReadInt32();
			int num9 = reader.ReadInt32();
			// These three pitcher ids go to the game recorder together with two trailing zeros.
			int pitcher = reader.ReadInt32();
			int pitcher2 = reader.ReadInt32();
			int pitcher3 = reader.ReadInt32();
			this.gameMgr.gameRecorder.ApplyPitchers(pitcher, pitcher2, pitcher3, 0, 0);
			int num10 = reader.ReadInt32();
			int num11 = reader.ReadInt32();
			// Pause allowances are stored home then away. Recv_E_MATCH_PAUSE later compares
			// incoming counts against these values.
			this.gameMgr.homeTeam.pauseCount = num10;
			this.gameMgr.awayTeam.pauseCount = num11;
			// Models are built only after all substitutions above are applied, so the pitcher,
			// batter and defenders created reflect the updated lineups. Defense setup runs after
			// the defenders exist.
			this.playerMgr.CreatePitcher();
			this.playerMgr.CreateBatter();
			this.playerMgr.CreateDefender();
			this.gameMgr.defenseCoreMgr.SetupDefensePlayer();
		}
		/// <summary>
		/// Layout: batting order byte, five 16-bit batter stats (bats, Hit1, Hit2, Hit3, Homerun),
		/// three runner ids, inning byte, inning type byte. The final state switch to
		/// BatterAdmission runs only after every value has been applied.
		/// </summary>
		private void Recv_E_MATCH_BATTER_ADMISSION(PacketRead reader)
		{
            
			Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_BATTER_ADMISSION);
			byte b = reader.ReadByte();
			int num = (int)reader.ReadUInt16();
			int num2 = (int)reader.ReadUInt16();
			int num3 = (int)reader.ReadUInt16();
			int num4 = (int)reader.ReadUInt16();
			int num5 = (int)reader.ReadUInt16();
			int runner1 = reader.ReadInt32();
			int runner2 = reader.ReadInt32();
			int runner3 = reader.ReadInt32();
			byte inning = reader.ReadByte();
			InningType inningType = (InningType)reader.ReadByte();
			// An inning-change sequence still in progress is closed first, so the admission does
			// not land in ChangeInning.
			if (this.gameMgr.GetGameState() == GameStateType.ChangeInning)
			{
				this.gameMgr.SetGameState(GameStateType.ChangeInningEnd, true);
			}
			// If the server's half-inning differs from the local one, the local inning is switched
			// and both teams' fielded players are cleared and rebuilt. The batter is not created
			// here.
			if (inningType != this.gameInfo.inningType)
			{
				this.gameInfo.ChangeInning();
				this.gameMgr.ChangeInning(inningType, false);
				this.attackTeam.ClearPlayer();
				this.defenseTeam.ClearPlayer();
				this.playerMgr.CreatePitcher();
				this.playerMgr.CreateDefender();
				this.gameMgr.defenseCoreMgr.SetupDefensePlayer();
			}
			this.gameInfo.inning = inning;
			// The batting order is set on attackTeam after any switch above, so it lands on the
			// team now batting.
			this.attackTeam.SetBattingOrder(b);
			// The previous batter's runner object is removed before runners are resynchronised
			// from the three ids.
			this.gameMgr.runnerAIMgr.DestroyRunner(E_PLAYER_POSITION.ePP_BATTER);
			this.gameMgr.SynchRunner(runner1, runner2, runner3);
			// The received stats overwrite the current batter's record. The commentary homerun
			// flag becomes true whenever the homerun count is above zero, for example 1 gives true
			// and 0 gives false.
			this.attackTeam.curBatter.recorder.SetRecord(BatterRecord.Type.Bat, num);
			this.attackTeam.curBatter.recorder.SetRecord(BatterRecord.Type.Hit1, num2);
			this.attackTeam.curBatter.recorder.SetRecord(BatterRecord.Type.Hit2, num3);
			this.attackTeam.curBatter.recorder.SetRecord(BatterRecord.Type.Hit3, num4);
			this.attackTeam.curBatter.recorder.SetRecord(BatterRecord.Type.Homerun, num5);
			this.gameMgr.commentaryMgr.m_bHomerun = (num5 > 0);
			this.gameMgr.SetGameState(GameStateType.BatterAdmission, true);
		}
		/// <summary>
		/// Layout: three runner ids, inning byte, inning type byte. It uses the same half-inning
		/// rebuild as batter admission before the runners are synchronised.
		/// </summary>
		private void Recv_E_MATCH_RUNNER_INFO(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_RUNNER_INFO);
			int num = reader.ReadInt32();
			int num2 = reader.ReadInt32();
			int num3 = reader.ReadInt32();
			byte b = reader.ReadByte();
			byte b2 = reader.ReadByte();
			if ((InningType)b2 != this.gameInfo.inningType)
			{
				this.gameInfo.ChangeInning();
				this.gameMgr.ChangeInning((InningType)b2, false);
				this.attackTeam.ClearPlayer();
				this.defenseTeam.ClearPlayer();
				this.playerMgr.CreatePitcher();
				this.playerMgr.CreateDefender();
				this.gameMgr.defenseCoreMgr.SetupDefensePlayer();
			}
			this.gameInfo.inning = b;
			this.gameMgr.SynchRunner(num, num2, num3);
		}
		/// <summary>
		/// Out, strike and ball counts come first, followed by the defending pitcher's data.
		/// Attributes are refreshed right after the 16-bit pitch count is written, so attribute
		/// values that depend on it are updated before the six pitcher record bytes are applied.
		/// </summary>
		private void Recv_E_MATCH_BALL_COUNT(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_BALL_COUNT);
			this.gameInfo.SetOutCount(reader.ReadByte());
			this.gameInfo.SetStrikeCount(reader.ReadByte());
			this.gameInfo.SetBallCount(reader.ReadByte());
			this.defenseTeam.pitcher.pitchCount = (int)reader.ReadUInt16();
			this.defenseTeam.pitcher.playerAttribute.RefreshAttributes();
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.Outs, (int)reader.ReadByte(), false);
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.ER, (int)reader.ReadByte(), false);
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.PHit, (int)reader.ReadByte(), false);
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.PHomerun, (int)reader.ReadByte(), false);
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.Balls, (int)reader.ReadByte(), false);
			this.defenseTeam.pitcher.recorder.SetRecord(PitcherRecord.Type.BallD, (int)reader.ReadByte(), false);
		}
		/// <summary>
		/// This message has no payload. It moves the game to Ready2Hit, the same state a received
		/// Prepare2Throw match status produces.
		/// </summary>
		private void Recv_E_MATCH_PREPARE2THROW(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_PREPARE2THROW);
			this.gameMgr.SetGameState(GameStateType.Ready2Hit, true);
		}
		/// <summary>
		/// Only the defending client reports the count. The packet carries a stamina flag plus
		/// strike and ball counts as bytes, but no out count.
		/// </summary>
		public void OnSend_N_MATCH_BALL_COUNT(bool decreaseStamina)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_BALL_COUNT);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_BALL_COUNT, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize(decreaseStamina);
			packetWriter.Serialize((byte)this.gameInfo.strikeCount);
			packetWriter.Serialize((byte)this.gameInfo.ballCount);
			packetWriter.SendPacketAx(false);
		}
		/// <summary>
		/// Steal state is verified before the control gate, so it runs on every client even when
		/// nothing is sent.
		/// </summary>
		public void OnSend_N_MATCH_PREPARE2THROW_BATTER_COMPLETE()
		{
			this.gameMgr.runnerAIMgr.func.Verify_StealState();
			if (!this.isAttackControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_PREPARE2THROW_BATTER_COMPLETE);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_PREPARE2THROW_BATTER_COMPLETE, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The three delays and three steal flags written here are the same fields that
			// Recv_E_MATCH_THROW reads back into stealInfo.
			packetWriter.Serialize(this.gameInfo.stealInfo.stealDelayTime1Bto2B);
			packetWriter.Serialize(this.gameInfo.stealInfo.stealDelayTime2Bto3B);
			packetWriter.Serialize(this.gameInfo.stealInfo.stealDelayTime3BtoHB);
			packetWriter.Serialize(this.gameInfo.stealInfo.steal1Bto2B);
			packetWriter.Serialize(this.gameInfo.stealInfo.steal2Bto3B);
			packetWriter.Serialize(this.gameInfo.stealInfo.steal3BtoHome);
			packetWriter.SendPacketAx(false);
		}

		/// <summary>
		/// E_MATCH_THROW reads these pitch fields back in the same order. The steal fields from the
		/// batter-complete message sit between pitchPos and carelessPitch there.
		/// </summary>
		public void OnSend_N_MATCH_PREPARE2THROW_PITCHER_COMPLETE()
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_PREPARE2THROW_PITCHER_COMPLETE);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_PREPARE2THROW_PITCHER_COMPLETE, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize(this.gameInfo.pitchTID);
			packetWriter.Serialize(this.gameInfo.ballSpeed);
			packetWriter.Serialize(this.gameInfo.ballMovement);
			packetWriter.Serialize(this.gameInfo.releaseRatio);
			packetWriter.Serialize(this.gameInfo.throwForce);
			packetWriter.Serialize(this.gameInfo.pitchPos.x);
			packetWriter.Serialize(this.gameInfo.pitchPos.y);
			packetWriter.Serialize((byte)this.gameInfo.carelessPitch);
			packetWriter.Serialize((byte)this.gameInfo.pitchRelease);
			packetWriter.Serialize((byte)this.gameInfo.holdBase);
			// This sends a flag telling whether the current hitResult is Balls. On receipt, true
			// forces Balls, while false leaves hitResult unchanged.
			packetWriter.Serialize(this.gameInfo.hitResult == HitResult.Balls);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_PREPARE2THROW_PITCHER_COMPLETE(PacketRead reader)
		{
			Debug.Log("Recv_E_MATCH_PREPARE2THROW_PITCHER_COMPLETE");
		}
		/// <summary>
		/// Applies the combined pitch and steal data. It then enters either the Hold state, when a
		/// base is being held, or the ThrowStart state.
		/// </summary>
		private void Recv_E_MATCH_THROW(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_THROW);
			this.gameInfo.pitchTID = reader.ReadInt32();
			this.gameInfo.ballSpeed = reader.ReadFloat();
			this.gameInfo.ballMovement = reader.ReadFloat();
			this.gameInfo.releaseRatio = reader.ReadFloat();
			this.gameInfo.throwForce = reader.ReadFloat();
			float x = reader.ReadFloat();
			float y = reader.ReadFloat();
			this.gameInfo.pitchPos = new Vector2(x, y);
			this.gameInfo.stealInfo.stealDelayTime1Bto2B = reader.ReadFloat();
			this.gameInfo.stealInfo.stealDelayTime2Bto3B = reader.ReadFloat();
			this.gameInfo.stealInfo.stealDelayTime3BtoHB = reader.ReadFloat();
			this.gameInfo.stealInfo.steal1Bto2B = reader.ReadBoolean();
			this.gameInfo.stealInfo.steal2Bto3B = reader.ReadBoolean();
			this.gameInfo.stealInfo.steal3BtoHome = reader.ReadBoolean();
			this.gameInfo.carelessPitch = (CarelessPitchType)reader.ReadByte();
			this.gameInfo.pitchRelease = (PitchRelease)reader.ReadByte();
			this.gameInfo.holdBase = (BaseType)reader.ReadByte();
			// The pitch type is resolved only when the defending team has a pitcher. Otherwise
			// pitcherSelectPitch keeps its previous value.
			if (this.defenseTeam.pitcher != null)
			{
				this.gameInfo.pitcherSelectPitch = this.defenseTeam.pitcher.playerAttribute.GetPitchTypeByID(this.gameInfo.pitchTID);
			}
			// The indicator is moved to the pitch position unless the defense is AI-driven and not
			// controlled here.
			if (!this.defenseTeam.isAI || this.defenseTeam.isControl)
			{
				this.gameInfo.pitchIndicatorPos = this.gameInfo.pitchPos;
			}
			bool flag = reader.ReadBoolean();
			if (flag)
			{
				this.gameInfo.hitResult = HitResult.Balls;
			}
			// holdBase values ordered below Base_H take the Hold path. Base_1 to Base_3 first tell
			// the defense which base to hold, while any other value in that range enters Hold
			// without an OnHold call.
			if (this.gameInfo.holdBase < BaseType.Base_H)
			{
				switch (this.gameInfo.holdBase)
				{
				case BaseType.Base_1:
					this.gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base1);
					break;
				case BaseType.Base_2:
					this.gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base2);
					break;
				case BaseType.Base_3:
					this.gameMgr.defenseCoreMgr.OnHold(DEFENSE_ACTION_BASE.Base3);
					break;
				}
				this.gameMgr.SetGameState(GameStateType.Hold, true);
			}
			else
			{
				this.gameMgr.SetGameState(GameStateType.ThrowStart, true);
			}
		}
		/// <summary>
		/// The attack side reports the pitch outcome and the wild-pitch data. The start position is
		/// sent as x and y only.
		/// </summary>
		public void OnSend_N_MATCH_THROWEND()
		{
			if (!this.isAttackControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_THROWEND);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_THROWEND, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)this.gameInfo.hitResult);
			packetWriter.Serialize(this.gameInfo.wildPitch);
			packetWriter.Serialize(this.gameInfo.wildPitchStartPos.x);
			packetWriter.Serialize(this.gameInfo.wildPitchStartPos.y);
			packetWriter.Serialize(this.gameInfo.wildPitchLHDegeree);
			packetWriter.Serialize(this.gameInfo.wildPitchLRDegeree);
			packetWriter.Serialize(this.gameInfo.wildPitchPower);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_THROWEND(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_THROWEND);
			this.gameInfo.hitResult = (HitResult)reader.ReadByte();
			this.gameInfo.wildPitch = reader.ReadBoolean();
			float x = reader.ReadFloat();
			float y = reader.ReadFloat();
			// The received start position is rebuilt with z set to 0.
			this.gameInfo.wildPitchStartPos = new Vector3(x, y, 0f);
			this.gameInfo.wildPitchLHDegeree = reader.ReadFloat();
			this.gameInfo.wildPitchLRDegeree = reader.ReadFloat();
			this.gameInfo.wildPitchPower = reader.ReadFloat();
			// isAttackThrowEnd is set before the state change so that ThrowEnd sees it. When
			// wildPitch is true, ThrowWildPitch is entered immediately after ThrowEnd.
			this.gameInfo.isAttackThrowEnd = true;
			this.gameMgr.SetGameState(GameStateType.ThrowEnd, true);
			if (this.gameInfo.wildPitch)
			{
				this.gameMgr.SetGameState(GameStateType.ThrowWildPitch, true);
			}
		}
		public void OnSend_N_MATCH_BUNT()
		{
			if (!this.isAttackControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_BUNT);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_BUNT, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize(this.gameInfo.isBuntReady);
			packetWriter.Serialize((byte)this.gameInfo.buntType);
			packetWriter.SendPacketAx(false);
		}
		/// <summary>
		/// Once a swing has been recorded by Recv_E_MATCH_SWING, bunt packets are ignored and their
		/// payload is left unread.
		/// </summary>
		public void Recv_E_MATCH_BUNT(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_BUNT);
			if (this.gameInfo.isSwing)
			{
				Debug.LogWarning("already swing");
				return;
			}
			this.gameInfo.isBuntReady = reader.ReadBoolean();
			// aiBunt mirrors the ready flag. Pressing or releasing the bunt on the interface then
			// reproduces the remote action locally.
			this.gameInfo.aiBunt = this.gameInfo.isBuntReady;
			this.gameInfo.buntType = (BuntType)reader.ReadByte();
			if (this.gameInfo.isBuntReady)
			{
				this.gameInterface.OnPressBunt(this.gameInfo.buntType);
			}
			else
			{
				this.gameInterface.OnReleaseBunt(this.gameInfo.buntType);
			}
		}
        /// <summary>
        /// Serializes the swing, followed by a flag byte and a catch block. The flag is 1 when the
        /// defense catch manager finished setup, in which case its catch prediction follows.
        /// Otherwise it is 0 and a zero-filled block follows.
        /// </summary>
        public void OnSend_N_MATCH_SWING()
        {
            if (!isAttackControl)
            {
                return;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_SWING);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_SWING, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(gameInfo.hitPos.x);
            packetWriter.Serialize(gameInfo.hitPos.y);
            packetWriter.Serialize(gameInfo.hitPos.z);
            packetWriter.Serialize(gameInfo.LHValue);
            packetWriter.Serialize(gameInfo.LRValue);
            packetWriter.Serialize(gameInfo.hitForce);
            packetWriter.Serialize(gameInfo.hitIndicatorPos.x);
            packetWriter.Serialize(gameInfo.hitIndicatorPos.y);
            packetWriter.Serialize((byte)gameInfo.swingType);
            packetWriter.Serialize((byte)gameInfo.strikezoneType);
            packetWriter.Serialize(gameInfo.hitSlice);
            packetWriter.Serialize(gameInfo.sliceAngle);
            packetWriter.Serialize(gameInfo.slicePoint);
            packetWriter.Serialize((byte)gameInfo.hitResult);
            packetWriter.Serialize(gameInfo.isFoul);
            if (gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.SetupDone)
            {
                DHitCatchInfo catchInfo = gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.GetCatchInfo();
                packetWriter.Serialize((byte)(1));
                packetWriter.Serialize((byte)gameMgr.defenseCoreMgr.HitBallCatchType);
                packetWriter.Serialize((byte)catchInfo.Player.DefenseRole);
                packetWriter.Serialize((byte)catchInfo.Type);
                packetWriter.Serialize(catchInfo.CatchZone);
                packetWriter.Serialize((byte)catchInfo.Dir);
                packetWriter.Serialize((byte)catchInfo.MoveType);
                packetWriter.Serialize(catchInfo.IsFly);
                packetWriter.Serialize(catchInfo.IsFencePlay);
                // Only x and z of the catch position are sent.
                packetWriter.Serialize((float)catchInfo.Position.x);
                packetWriter.Serialize((float)catchInfo.Position.z);
                packetWriter.Serialize((float)catchInfo.Height);
                packetWriter.Serialize((float)catchInfo.Time);
                packetWriter.Serialize((float)catchInfo.CatchAngle);
                packetWriter.Serialize((float)catchInfo.BallSpeed);
                packetWriter.Serialize((float)catchInfo.AverageSpeedOfPlayer);
                packetWriter.Serialize((float)catchInfo.RemainTimeWithBestSpeed);
                packetWriter.Serialize(catchInfo.MotionInfo.ParameterValue);
            }
            else
            {
                // The zero branch writes the same sequence the receiver reads after the flag: six
                // bytes, two bools, eight floats and one int. Recv_E_MATCH_SWING reads that block
                // only when the flag is 1.
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize((byte)(0));
                packetWriter.Serialize(false);
                packetWriter.Serialize(false);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0.0f);
                packetWriter.Serialize(0);
            }
            packetWriter.SendPacketAx(false);
        }

		public void Recv_E_MATCH_SWING(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_SWING);
			float x = reader.ReadFloat();
			float y = reader.ReadFloat();
			float z = reader.ReadFloat();
			this.gameInfo.hitPos = new Vector3(x, y, z);
			this.gameInfo.LHValue = reader.ReadFloat();
			this.gameInfo.LRValue = reader.ReadFloat();
			this.gameInfo.hitForce = reader.ReadFloat();
			float x2 = reader.ReadFloat();
			float y2 = reader.ReadFloat();
			this.gameInfo.hitIndicatorPos = new Vector2(x2, y2);
			this.gameInfo.swingType = (batter_swing)reader.ReadByte();
			this.gameInfo.strikezoneType = (strikezoneArea)reader.ReadByte();
			this.gameInfo.hitSlice = reader.ReadBoolean();
			this.gameInfo.sliceAngle = reader.ReadFloat();
			this.gameInfo.slicePoint = reader.ReadFloat();
			this.gameInfo.hitResult = (HitResult)reader.ReadByte();
			this.gameInfo.isFoul = reader.ReadBoolean();
			// isSwing is set before anything else reacts, which makes later bunt packets return
			// early. aiSwing is set only when no bunt was readied.
			this.gameInfo.isSwing = true;
			if (!this.gameInfo.isBuntReady)
			{
				this.gameInfo.aiSwing = true;
			}
			this.gameInfo.isHitByPitch = (this.gameInfo.hitResult == HitResult.HitByPitch);
			// A hit needs IsHit to accept the swing type and foul flag, and a hit-by-pitch result
			// never counts as a hit.
			this.gameInfo.isHit = (this.gameInfo.IsHit(this.gameInfo.swingType, this.gameInfo.isFoul) && !this.gameInfo.isHitByPitch);
			byte b = reader.ReadByte();
			// With flag 1, the defense first reacts to the hit, then takes the sender's catch
			// prediction instead of computing its own, and computes time expectations for the
			// catching player. The swing is processed after that. Without the flag, only the swing
			// is processed.
			if ((int)b == 1)
			{
				byte b2 = reader.ReadByte();
				byte b3 = reader.ReadByte();
				byte b4 = reader.ReadByte();
				byte b5 = reader.ReadByte();
				byte b6 = reader.ReadByte();
				byte b7 = reader.ReadByte();
				bool gheader = reader.ReadBoolean();
				bool isFenceplay = reader.ReadBoolean();
				float x3 = reader.ReadFloat();
				float z2 = reader.ReadFloat();
				float height = reader.ReadFloat();
				float time = reader.ReadFloat();
				float catchAngle = reader.ReadFloat();
				float ballSpeed = reader.ReadFloat();
				float averageSpeedOfPlayer = reader.ReadFloat();
				float remainTimeWithBestSpeed = reader.ReadFloat();
				int parameter = reader.ReadInt32();
				this.gameMgr.defenseCoreMgr.OnHit();
				this.gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.Setup_By_Network(b2, b3, b4, b5, b6, b7, gheader, isFenceplay, x3, z2, height, time, catchAngle, ballSpeed, averageSpeedOfPlayer, remainTimeWithBestSpeed, parameter);
				this.gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.ExpectTime(this.gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.CatchPlayer);
				this.gameMgr.OnSwing();
			}
			else
			{
				this.gameMgr.OnSwing();
			}
		}
		/// <summary>
		/// Sends only the hit result. The receiving handler ignores it and just marks the throw as
		/// ended on the attack side.
		/// </summary>
		public void OnSend_N_MATCH_HIT()
		{
			if (!this.isAttackControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_HIT);
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_HIT, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)this.gameInfo.hitResult);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_HIT(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_HIT);
			this.gameInfo.isAttackThrowEnd = true;
		}
		/// <summary>
		/// Sent only by the defending client while in Control. The runner is encoded as its offset
		/// from the batter role: the batter is 0, and a role two places after ePP_BATTER is 2.
		/// </summary>
		public void OnSend_N_MATCH_ATTACKER_BASE_REACH(Player player)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_ATTACKER_BASE_REACH);
			if (this.gameMgr.GetGameState() != GameStateType.Control)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_ATTACKER_BASE_REACH, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)(player.playerRole - E_PLAYER_POSITION.ePP_BATTER));
			packetWriter.Serialize((byte)player.aiRunner.runState);
			packetWriter.Serialize((byte)player.aiRunner.currentBase);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_ATTACKER_BASE_REACH(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_ATTACKER_BASE_REACH);
			// A packet arriving in ControlEnd reopens Control so that the base reach is still
			// applied.
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			byte b = reader.ReadByte();
			// The role is rebuilt by adding the received offset back onto ePP_BATTER.
			E_PLAYER_POSITION role = (E_PLAYER_POSITION)(E_PLAYER_POSITION.ePP_BATTER + (int)b);
			runDirection runDirection = (runDirection)reader.ReadByte();
			Player player = this.gameMgr.playerMgr.GetPlayer(role);
			BaseType baseType = BaseType.None;
			if (player != null && player.aiRunner != null)
			{
				// Return and RunTo directions both resolve to the base they name. The runner's
				// current base is updated and its model is moved onto that base. Any unlisted
				// direction leaves BaseType.None, and nothing changes.
				switch (runDirection)
				{
				case runDirection.Return1B:
					baseType = BaseType.Base_1;
					break;
				case runDirection.Return2B:
					baseType = BaseType.Base_2;
					break;
				case runDirection.Return3B:
					baseType = BaseType.Base_3;
					break;
				case runDirection.RunTo1B:
					baseType = BaseType.Base_1;
					break;
				case runDirection.RunTo2B:
					baseType = BaseType.Base_2;
					break;
				case runDirection.RunTo3B:
					baseType = BaseType.Base_3;
					break;
				case runDirection.RunToH:
					baseType = BaseType.Base_H;
					break;
				}
				if (baseType != BaseType.None)
				{
					player.aiRunner.SetCurrentBase(baseType);
					player.model.SetPosition(MatchUtility.GetBasePos(player.aiRunner.currentBase), true, false);
				}
			}
		}
		/// <summary>
		/// Sent only in Control or Throw. Along with the run direction, it sends the runner model's
		/// current position so the receiver can start the path from the same spot.
		/// </summary>
		public void OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(E_PLAYER_POSITION role, runDirection runState, BaseType pathStartBase)
		{
			if (!this.isAttackControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_ATTACKER_CHANGE_TOBASE);
			if (this.gameMgr.GetGameState() != GameStateType.Control && this.gameMgr.GetGameState() != GameStateType.Throw)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_ATTACKER_CHANGE_TOBASE, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)(role - E_PLAYER_POSITION.ePP_BATTER));
			packetWriter.Serialize((byte)runState);
			Player player = this.playerMgr.GetPlayer(role);
			Vector3 position = player.model.GetPosition();
			packetWriter.Serialize(position.x);
			packetWriter.Serialize(position.y);
			packetWriter.Serialize(position.z);
			packetWriter.Serialize((byte)pathStartBase);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_ATTACKER_CHANGE_TOBASE(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_ATTACKER_CHANGE_TOBASE);
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			byte b = reader.ReadByte();
			E_PLAYER_POSITION role = (E_PLAYER_POSITION)(E_PLAYER_POSITION.ePP_BATTER + (int)b);
			runDirection runDirection = (runDirection)reader.ReadByte();
			float x = reader.ReadFloat();
			float y = reader.ReadFloat();
			float z = reader.ReadFloat();
			Vector3 startPos = new Vector3(x, y, z);
			int pathStartBase = (int)reader.ReadByte();
			RunnerAI runner = this.gameMgr.runnerAIMgr.GetRunner(role);
			if (runner != null)
			{
				BaseType baseType = BaseType.None;
				// RunTo1B is not among these cases. It resolves to None, and the packet then has
				// no effect.
				switch (runDirection)
				{
				case runDirection.Return1B:
					baseType = BaseType.Base_1;
					break;
				case runDirection.Return2B:
					baseType = BaseType.Base_2;
					break;
				case runDirection.Return3B:
					baseType = BaseType.Base_3;
					break;
				case runDirection.RunTo2B:
					baseType = BaseType.Base_2;
					break;
				case runDirection.RunTo3B:
					baseType = BaseType.Base_3;
					break;
				case runDirection.RunToH:
					baseType = BaseType.Base_H;
					break;
				}
				if (baseType != BaseType.None)
				{
					// The path start is set from the sender's position and start base before the
					// model is placed there. Only then does the runner manager begin the base run
					// toward the target.
					runner.runPath.SetStartPos(startPos, pathStartBase, (int)runner.currentBase);
					runner.player.model.SetPosition(startPos, false, false);
					this.gameMgr.runnerAIMgr.SetBaseRun_Network(role, baseType);
				}
			}
		}
		/// <summary>
		/// Sent only in Control, and nothing is sent when the run-to-base info has no player.
		/// Positions are reduced to x and z, and the receiver restores y as 0.
		/// </summary>
		public void OnSend_N_MATCH_DEFENDER_RUN_TO_BASE(DRunToBaseInfo Info)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_RUN_TO_BASE);
			if (this.gameMgr.GetGameState() != GameStateType.Control)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			if (null == Info.Player)
			{
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_RUN_TO_BASE, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)Info.Player.DefenseRole);
			packetWriter.Serialize((byte)Info.Base);
			packetWriter.Serialize((float)Info.StartTime);
			packetWriter.Serialize((float)Info.Time);
			packetWriter.Serialize((float)Info.Start_Pos.x);
			packetWriter.Serialize((float)Info.Start_Pos.z);
			packetWriter.Serialize((float)Info.End_Pos.x);
			packetWriter.Serialize((float)Info.End_Pos.z);
			packetWriter.Serialize(Info.MoveType);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_DEFENDER_RUN_TO_BASE(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_RUN_TO_BASE);
			// After ControlEnd has been promoted to Control, any other state still rejects the
			// packet, and its payload is left unread.
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			if (this.gameMgr.GetGameState() != GameStateType.Control)
			{
				Debug.LogWarning("Recv_E_MATCH_DEFENDER_RUN_TO_BASE failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			E_PLAYER_POSITION defenseRole = (E_PLAYER_POSITION)reader.ReadByte();
			DEFENSE_ACTION_BASE actionBase = (DEFENSE_ACTION_BASE)reader.ReadByte();
			float startTime = reader.ReadFloat();
			float time = reader.ReadFloat();
			float x = reader.ReadFloat();
			float z = reader.ReadFloat();
			float x2 = reader.ReadFloat();
			float z2 = reader.ReadFloat();
			int moveType = reader.ReadInt32();
			Vector3 start = new Vector3(x, 0f, z);
			Vector3 end = new Vector3(x2, 0f, z2);
			// The running defender is marked as the ball holder before time expectations and the
			// run action are set up from the received timing.
			this.gameMgr.defenseCoreMgr.BallHavePlayer = defenseRole;
			this.gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.ExpectTime(this.gameMgr.defenseCoreMgr.GetPlayer(this.gameMgr.defenseCoreMgr.BallHavePlayer));
			this.gameMgr.defenseCoreMgr.RUN_TO_BASE_MANAGER.Setup_By_Network(defenseRole, actionBase, startTime, time, start, end, moveType);
			this.gameMgr.defenseCoreMgr.ACT_MANAGER.RunToBaseAct(this.gameMgr.defenseCoreMgr.RUN_TO_BASE_MANAGER.Info);
			// OnBaseReach is scheduled for the remaining time, time minus CurTime. For example,
			// time 3.2 with CurTime 2.5 fires it after 0.7.
			DInvokeManager.Invoke("OnBaseReach", new InvokeFunc(this.gameMgr.defenseCoreMgr.OnBaseReach), time - this.gameMgr.defenseCoreMgr.CurTime);
		}
		/// <summary>
		/// May be sent in Control, ThrowEnd or ThrowWait. The receiver accepts only Control or
		/// Hold, after promoting ControlEnd. Both the throw and the catch motion parameters are
		/// included.
		/// </summary>
		public void OnSend_N_MATCH_DEFENDER_THROW(DThrowInfo Info, DThrowCatchInfo catchInfo)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_THROW);
			if (this.gameMgr.GetGameState() != GameStateType.Control && this.gameMgr.GetGameState() != GameStateType.ThrowEnd && this.gameMgr.GetGameState() != GameStateType.ThrowWait)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_THROW, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)Info.Player.DefenseRole);
			packetWriter.Serialize((byte)Info.TargetPlayer.DefenseRole);
			packetWriter.Serialize((byte)Info.TargetBase);
			packetWriter.Serialize((float)Info.TargetPos.x);
			packetWriter.Serialize((float)Info.TargetPos.y);
			packetWriter.Serialize((float)Info.TargetPos.z);
			packetWriter.Serialize((float)Info.Time);
			packetWriter.Serialize((float)Info.BallStartTime);
			packetWriter.Serialize((float)Info.RealReachTime);
			packetWriter.Serialize((float)Info.WaitTime);
			packetWriter.Serialize((float)Info.LHAngle);
			packetWriter.Serialize((float)Info.Speed);
			packetWriter.Serialize(Info.throwWide);
			packetWriter.Serialize(Info.throwBound);
			packetWriter.Serialize(Info.bOnBaseCatch);
			packetWriter.Serialize(catchInfo.RunCatch);
			packetWriter.Serialize(Info.MotionInfo.ParameterValue);
			packetWriter.Serialize(catchInfo.MotionInfo.ParameterValue);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_DEFENDER_THROW(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_THROW);
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			if (this.gameMgr.GetGameState() != GameStateType.Control && this.gameMgr.GetGameState() != GameStateType.Hold)
			{
				Debug.LogWarning("Recv_E_MATCH_DEFENDER_THROW failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			E_PLAYER_POSITION defenseRole = (E_PLAYER_POSITION)reader.ReadByte();
			E_PLAYER_POSITION defenseRole2 = (E_PLAYER_POSITION)reader.ReadByte();
			DEFENSE_ACTION_BASE actionBase = (DEFENSE_ACTION_BASE)reader.ReadByte();
			float x = reader.ReadFloat();
			float y = reader.ReadFloat();
			float z = reader.ReadFloat();
			Vector3 targetPos = new Vector3(x, y, z);
			float pTime = reader.ReadFloat();
			float throwStartTime = reader.ReadFloat();
			float realReachTime = reader.ReadFloat();
			float waitTime = reader.ReadFloat();
			float lHAngle = reader.ReadFloat();
			float throwSpeed = reader.ReadFloat();
			bool throwWide = reader.ReadBoolean();
			bool throwBound = reader.ReadBoolean();
			bool onBaseCatch = reader.ReadBoolean();
			bool runCatch = reader.ReadBoolean();
			int throwMotionTime = reader.ReadInt32();
			int catchMotionTime = reader.ReadInt32();
			// A pending throw catch or hit catch is cancelled and completed immediately, so the
			// previous catch resolves before the new throw is set up.
			if (DInvokeManager.IsInvoking("OnThrowCatch"))
			{
				DInvokeManager.RemoveInvoke("OnThrowCatch");
				this.gameMgr.defenseCoreMgr.OnThrowCatch();
			}
			if (DInvokeManager.IsInvoking("OnHitCatch"))
			{
				DInvokeManager.RemoveInvoke("OnHitCatch");
				this.gameMgr.defenseCoreMgr.OnHitCatch();
			}
			this.gameMgr.defenseCoreMgr.BallHavePlayer = defenseRole;
			this.gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.ExpectTime(this.gameMgr.defenseCoreMgr.GetPlayer(this.gameMgr.defenseCoreMgr.BallHavePlayer));
			this.gameMgr.defenseCoreMgr.THROW_MANAGER.Setup_By_Network(defenseRole, defenseRole2, actionBase, targetPos, pTime, throwStartTime, realReachTime, waitTime, lHAngle, throwSpeed, throwWide, throwBound, onBaseCatch, throwMotionTime);
			this.gameMgr.defenseCoreMgr.ACT_MANAGER.ThrowAct(this.gameMgr.defenseCoreMgr.THROW_MANAGER.Info);
			// The receiving catch is set up for pTime plus realReachTime. For example, 1.0 plus
			// 0.6 gives 1.6.
			this.gameMgr.defenseCoreMgr.THROW_CATCH_MANAGER.Setup_By_Network(defenseRole, defenseRole2, actionBase, pTime + realReachTime, throwWide, onBaseCatch, runCatch, catchMotionTime);
			// The ball launch is scheduled at BallStartTime minus CurTime, and that start time is
			// kept on the defense manager as InvokedThrowStartTIme.
			DInvokeManager.Invoke("OnThrowBallStart", new InvokeFunc(this.gameMgr.defenseCoreMgr.OnThrowBallStart), this.gameMgr.defenseCoreMgr.THROW_MANAGER.Info.BallStartTime - this.gameMgr.defenseCoreMgr.CurTime);
			this.gameMgr.defenseCoreMgr.InvokedThrowStartTIme = this.gameMgr.defenseCoreMgr.THROW_MANAGER.Info.BallStartTime;
		}
		/// <summary>
		/// Sent only in Control. The runner is encoded as an offset from the batter role, while the
		/// error player goes out as a raw role byte.
		/// </summary>
		public void OnSend_N_MATCH_DEFENDER_BASE_REACH(E_PLAYER_POSITION role, E_PLAYER_POSITION throwErrorPlayer, bool bOut)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_BASE_REACH);
			if (this.gameMgr.GetGameState() != GameStateType.Control)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_BASE_REACH, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)(role - E_PLAYER_POSITION.ePP_BATTER));
			packetWriter.Serialize((byte)throwErrorPlayer);
			packetWriter.Serialize(bOut);
			packetWriter.SendPacketAx(false);
		}
		public void Recv_E_MATCH_DEFENDER_BASE_REACH(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_BASE_REACH);
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			if (this.gameMgr.GetGameState() != GameStateType.Control)
			{
				Debug.LogWarning("Recv_E_MATCH_DEFENDER_BASE_REACH failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			byte pos1 = reader.ReadByte();
			E_PLAYER_POSITION runnerRole = E_PLAYER_POSITION.ePP_BATTER + (int)pos1;
			E_PLAYER_POSITION throwErrorPlayer = (E_PLAYER_POSITION)reader.ReadByte();
			bool bOut = reader.ReadBoolean();
			// Only offsets that rebuild to a role from the batter through the third-base runner
			// are judged. Any other value is consumed without effect.
			if (runnerRole >= E_PLAYER_POSITION.ePP_BATTER && runnerRole <= E_PLAYER_POSITION.ePP_RUNNER_3B)
			{
				this.gameMgr.OnJudgeRunnerOut(runnerRole, bOut);
			}
		}
		/// <summary>
		/// Same layout as the base reach message, but it is also allowed in Hold.
		/// </summary>
		public void OnSend_N_MATCH_DEFENDER_BASE_TAG(E_PLAYER_POSITION role, E_PLAYER_POSITION throwErrorPlayer, bool bOut)
		{
			if (!this.isDefenseControl)
			{
				return;
			}
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_BASE_TAG);
			if (this.gameMgr.GetGameState() != GameStateType.Control && this.gameMgr.GetGameState() != GameStateType.Hold)
			{
				Debug.LogWarning("Send failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_BASE_TAG, PACKET_ENCRYPT_TYPE.pET_NONE);
			packetWriter.Serialize((byte)(role - E_PLAYER_POSITION.ePP_BATTER));
			packetWriter.Serialize((byte)throwErrorPlayer);
			packetWriter.Serialize(bOut);
			packetWriter.SendPacketAx(false);
		}
		/// <summary>
		/// Accepts Control or Hold after promoting ControlEnd. Out judgement uses the same role
		/// range check as base reach.
		/// </summary>
		public void Recv_E_MATCH_DEFENDER_BASE_TAG(PacketRead reader)
		{
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_DEFENDER_BASE_TAG);
			if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
			{
				this.gameMgr.SetGameState(GameStateType.Control, true);
			}
			if (this.gameMgr.GetGameState() != GameStateType.Control && this.gameMgr.GetGameState() != GameStateType.Hold)
			{
				Debug.LogWarning("Recv_E_MATCH_DEFENDER_BASE_TAG failed - Game Status : " + this.gameMgr.GetGameState());
				return;
			}
			byte pos1 = reader.ReadByte();
			E_PLAYER_POSITION runnerRole = E_PLAYER_POSITION.ePP_BATTER + (int)pos1;
			E_PLAYER_POSITION throwErrorPlayer = (E_PLAYER_POSITION)reader.ReadByte();
			bool bOut = reader.ReadBoolean();
			if (runnerRole >= E_PLAYER_POSITION.ePP_BATTER && runnerRole <= E_PLAYER_POSITION.ePP_RUNNER_3B)
			{
				this.gameMgr.OnJudgeRunnerOut(runnerRole, bOut);
			}
		}
        /// <summary>
        /// Sends the defending team's current formation id. The receiver writes it into its own
        /// defenseTeam.
        /// </summary>
        public void OnSend_N_MATCH_SWITCH_DEFFORM()
        {
            if (!isDefenseControl)
            {
                return;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_SWITCH_DEFFORM);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_SWITCH_DEFFORM, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(defenseTeam.defenseForm.formationTID);
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_SWITCH_DEFFORM(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_SWITCH_DEFFORM);
            // The id is applied without a control or state gate. The formation is then adjusted,
            // the interface refreshed and the first-base player readied, in that order.
            defenseTeam.defenseForm.formationTID = reader.ReadInt32();
            gameMgr.AdjustDefenseFormation();
            gameMgr.gameInterface.OnRefreshFormShift();
            gameMgr.defenseCoreMgr.OnSetup1BPlayerReady();
        }
        /// <summary>
        /// No control gate applies. The layout is bDecease, then pause, then a side byte that is 1
        /// for away and 0 otherwise.
        /// </summary>
        public void OnSend_N_MATCH_PAUSE(bool pause, bool bAway, bool bDecease = false)
        {
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_PAUSE);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_PAUSE, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(bDecease);
            packetWriter.Serialize(pause);
            packetWriter.Serialize(!bAway ? (byte)0 : (byte)1);
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_PAUSE(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_PAUSE);
            bool bAway = reader.ReadByte() > 0;
            bool bHome = reader.ReadByte() > 0;
            // When the away team belongs to this client, myPause takes the second byte and
            // otherPause the first. Otherwise they take the first and second byte respectively.
            bool myPause = !gameMgr.awayTeam.isMyTeam ? bAway : bHome;
            bool otherPause = !gameMgr.awayTeam.isMyTeam ? bHome : bAway;
            bool pause = (myPause || otherPause);
            int homeCount = reader.ReadInt32();
            int awayCount = reader.ReadInt32();
            // A count that matches the local value is kept. A differing count is lowered to at
            // most one below the local value and then floored at 0. For example, local 3 and
            // received 3 give 3, local 3 and received 5 give 2, and local 0 and received 2 give 0.
            homeCount = gameMgr.homeTeam.pauseCount == homeCount ? homeCount : Mathf.Min(gameMgr.homeTeam.pauseCount - 1, homeCount);
            awayCount = gameMgr.awayTeam.pauseCount == awayCount ? awayCount : Mathf.Min(gameMgr.awayTeam.pauseCount - 1, awayCount);
            gameMgr.homeTeam.pauseCount = Mathf.Max(0, homeCount);
            gameMgr.awayTeam.pauseCount = Mathf.Max(0, awayCount);
            gameInfo.isMyPause = myPause;
            gameInfo.isOtherPause = otherPause;
            // The game enters Pause only if either side is paused and it is not already paused. On
            // entry the substitution timer is set from the common table and the time-out sound
            // plays.
            if (pause && gameMgr.GetGameState() != GameStateType.Pause)
            {
                gameInfo.changePlayerTime = IngameCommonTBL.GetData(IngameCommonData.VsUser_SubstituteTime);
                gameMgr.gameSound.PlaySound(EffectSoundType.CallTime);
                gameMgr.SetGameState(GameStateType.Pause, true);
            }
        }
        /// <summary>
        /// The change count is cast to a byte, so the receiver sees it modulo 256. Each entry sends
        /// outCardTID before inCardTID.
        /// </summary>
        public void OnSend_N_MATCH_PLAYER_CHANGE(bool bAway, List<ChangeData> datas)
        {
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_PLAYER_CHANGE);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_PLAYER_CHANGE, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(bAway);
            packetWriter.Serialize((byte)datas.Count);
            for (int i = 0; i < datas.Count; i++)
            {
                packetWriter.Serialize(datas[i].outCardTID);
                packetWriter.Serialize(datas[i].inCardTID);
            }
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_TEAM_ADJUST(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_TEAM_ADJUST);
            byte teamFlag = reader.ReadByte();
            // A nonzero byte selects the home team here, while Recv_E_MATCH_PLAYER_CHANGE maps a
            // true flag to the away team.
            Team team = teamFlag != 0 ? gameMgr.homeTeam : gameMgr.awayTeam;
            // Each lineup entry is a player id plus four bytes giving pitcher position, pitcher
            // index, batter position and batter index. Ids that find no player are skipped, but
            // their bytes are still consumed. Found players are relocated on the team after their
            // lineup data is reset.
            int lineupCount = reader.ReadByte();
            for (int i = 0; i < lineupCount; i++)
            {
                int playerTID = reader.ReadInt32();
                int pitcherPosition = reader.ReadByte();
                int pitcherIndex = reader.ReadByte();
                int batterPosition = reader.ReadByte();
                int batterIndex = reader.ReadByte();
                Player player = team.FindPlayer(playerTID);
                if (player != null)
                {
                    player.playerBase.pitcherPosition = PlayerDefinePositionIdTBL.ParsePosition(pitcherPosition);
                    player.playerBase.pitcherIndex = pitcherIndex;
                    player.playerBase.batterPosition = PlayerDefinePositionIdTBL.ParsePosition(batterPosition);
                    player.playerBase.batterIndex = batterIndex;
                    player.ResetLineupData();
                    team.LocatePosition(player);
                }
            }
            int changeCount = reader.ReadByte();
            for (int i = 0; i < changeCount; i++)
            {
                int posID = reader.ReadInt32();
                int cardTID = reader.ReadInt32();
                team.ChangePlayer(posID, cardTID);
            }
            // Pending changes on either team open the ChangePlayer state. Otherwise the owning
            // client, or the AI side, confirms ChangePlayerComplete directly.
            if (gameMgr.homeTeam.changeList.Count > 0 || gameMgr.awayTeam.changeList.Count > 0)
            {
                gameMgr.SetGameState(GameStateType.ChangePlayer, true);
            }
            else if (team.isControl || team.isAI)
            {
                OnSend_N_MATCH_STATUS(MatchStatus.ChangePlayerComplete);
            }
        }
        public void Recv_E_MATCH_PLAYER_CHANGE(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_PLAYER_CHANGE);
            byte changeType = reader.ReadByte();
            bool teamFlag = reader.ReadBoolean();
            Team team = !teamFlag ? gameMgr.homeTeam : gameMgr.awayTeam;
            FieldType fieldType = (!teamFlag ? FieldType.Home : FieldType.Away);
            // Type 0 applies a substitution list, type 1 ends substitution, and any other type
            // only releases the pause.
            if (changeType == 0)
            {
                // Card ids of runners on first through third base are captured before
                // substitution, with index 0 for first base. They are filled only when runners
                // exist, and empty slots stay 0.
                int[] runnerCardTIDs = new int[3];
                Player player;
                if (!gameMgr.runnerAIMgr.IsEmptyRunner())
                {
                    player = null;
                    for (int i = 0; i < 3; i++)
                    {
                        E_PLAYER_POSITION runnerRole = E_PLAYER_POSITION.ePP_BATTER + 1 + i;
                        player = gameMgr.playerMgr.GetPlayer(runnerRole);
                        if (player != null)
                        {
                            runnerCardTIDs[i] = player.cardTID;
                        }
                    }
                }
                byte count = reader.ReadByte();
                List<ChangeData> datas = new List<ChangeData>(count);
                for (int i = 0; i < count; i++)
                {
                    // Each pair is read as two ints and passed to ChangeData with the second value
                    // first.
                    int to = reader.ReadInt32();
                    int from = reader.ReadInt32();
                    datas.Add(new ChangeData(from, to));
                }
                if (team.isMyTeam)
                {
                    gameMgr.gameInfo.isMyPause = false;
                }
                gameMgr.ChangePlayer(fieldType, datas, runnerCardTIDs);
                // After applying the changes, the client that controls the team, or the AI side,
                // sends an unpause for that side.
                if (team.isControl || team.isAI)
                {
                    Instance.matchProtocol.OnSend_N_MATCH_PAUSE(false, gameMgr.awayTeam == team, false);
                }
            }
            else if (changeType == 1)
            {
                gameInfo.pause = false;
                // A local team whose match state is at or below Play in the enum rebuilds all
                // players and clears both change lists. Other clients clear both pause flags and
                // either open ChangePlayer or confirm completion.
                if ((gameMgr.homeTeam.isMyTeam && gameMgr.homeTeam.matchPlayerState <= MatchPlayerStatus.Play) ||
                    (gameMgr.awayTeam.isMyTeam && gameMgr.awayTeam.matchPlayerState <= MatchPlayerStatus.Play))
                {
                    playerMgr.CreatePitcher();
                    playerMgr.CreateBatter();
                    playerMgr.CreateDefender();
                    gameMgr.defenseCoreMgr.SetupDefensePlayer();
                    attackTeam.changeList.Clear();
                    defenseTeam.changeList.Clear();
                }
                else
                {
                    gameInfo.isMyPause = false;
                    gameInfo.isOtherPause = false;
                    if (gameMgr.homeTeam.changeList.Count > 0 || gameMgr.awayTeam.changeList.Count > 0)
                    {
                        gameMgr.SetGameState(GameStateType.ChangePlayer, false);
                    }
                    else if (team.isControl || team.isAI || gameMgr.curModuleType == PlayModuleType.NetPlay)
                    {
                        OnSend_N_MATCH_STATUS(MatchStatus.ChangePlayerComplete);
                    }
                }
            }
            else
            {
                // Type 2 does nothing. Every other unknown type releases the pause for a locally
                // controlled or AI team.
                if (changeType != 2 && (team.isControl || team.isAI))
                {
                    Instance.matchProtocol.OnSend_N_MATCH_PAUSE(false, gameMgr.awayTeam == team, false);
                }
            }
        }
        /// <summary>
        /// Layout: batting order byte, inning type, inning, then 16-bit hit, error and ball counts
        /// for the away team and then the home team, then byte scores for away and home.
        /// </summary>
        public void Recv_E_MATCH_INNING_CHANGE(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_INNING_CHANGE);
            byte posID = reader.ReadByte();
            InningType inningType = (InningType)reader.ReadByte();
            int inning = reader.ReadByte();
            ushort away_hitCnt = reader.ReadUInt16();
            ushort away_errorCnt = reader.ReadUInt16();
            ushort away_ballCnt = reader.ReadUInt16();
            ushort home_hitCnt = reader.ReadUInt16();
            ushort home_errorCnt = reader.ReadUInt16();
            ushort home_ballCnt = reader.ReadUInt16();
            int away_score = reader.ReadByte();
            int home_score = reader.ReadByte();
            // Only the difference from the local score is added, with away runs credited to Top
            // and home runs to Bottom. For example, local away 2 and received 4 add 2 to Top.
            if (gameInfo.awayScore != away_score)
            {
                gameInfo.AddScore(away_score - gameInfo.awayScore, InningType.Top);
            }
            if (gameInfo.homeScore != home_score)
            {
                gameInfo.AddScore(home_score - gameInfo.homeScore, InningType.Bottom);
            }
            // The batting order goes to the away team when the received half is Top and to the
            // home team otherwise.
            if (inningType == InningType.Top)
            {
                gameMgr.awayTeam.SetBattingOrder(posID);
            }
            else
            {
                gameMgr.homeTeam.SetBattingOrder(posID);
            }
            gameMgr.SetGameState(GameStateType.ChangeInning, true);

            // Team hit, ball and error totals are overwritten only after the ChangeInning state
            // has been set.
            gameInfo.gameScore.awayRecord.SetHits(away_hitCnt);
            gameInfo.gameScore.awayRecord.SetBalls(away_ballCnt);
            gameInfo.gameScore.awayRecord.SetErrors(away_errorCnt);

            gameInfo.gameScore.homeRecord.SetHits(home_hitCnt);
            gameInfo.gameScore.homeRecord.SetBalls(home_ballCnt);
            gameInfo.gameScore.homeRecord.SetErrors(home_errorCnt);
        }
        /// <summary>
        /// Only the batting side's difference is applied. In a Top half with local away 3 and
        /// received 5, the point is 2, it is added and credited as 2 RBIs to the current batter.
        /// Any remaining mismatch on either total is logged, and the game then enters Score.
        /// </summary>
        public void Recv_E_MATCH_GAME_SCORE(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_SCORE);
            byte away_score = reader.ReadByte();
            byte home_score = reader.ReadByte();
            int point = 0;
            if (gameInfo.inningType == InningType.Top)
            {
                point = away_score - gameInfo.awayScore;
            }
            else
            {
                point = home_score - gameInfo.homeScore;
            }
            gameInfo.AddScore(point, InningType.Max);
            GameRecorder.OnRunsBattedIn(attackTeam.curBatter, point);
            if (gameInfo.awayScore != away_score)
            {
                Debug.LogError("diff away score");
            }
            if (gameInfo.homeScore != home_score)
            {
                Debug.LogError("diff home score");
            }
            gameMgr.SetGameState(GameStateType.Score, true);
        }
        /// <summary>
        /// No control gate applies. It sends the emoticon id and the attack-team flag, which the
        /// receiver passes unchanged to the interface.
        /// </summary>
        public void OnSend_N_MATCH_EMOTICON(int emoticonID, bool isAttackTeam)
        {
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_EMOTICON);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_EMOTICON, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(emoticonID);
            packetWriter.Serialize(isAttackTeam);
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_EMOTICON(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_EMOTICON);
            int emoticonID = reader.ReadInt32();
            bool isAttackTeam = reader.ReadBoolean();
            gameInterface.OnShowEmoticon(emoticonID, isAttackTeam);
        }
        /// <summary>
        /// Sent only by the defending client, and it carries just the error card id.
        /// </summary>
        public void OnSend_N_MATCH_DEFENDER_ERROR(int errorCardTID)
        {
            if (!isDefenseControl)
            {
                return;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_ERROR);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_DEFENDER_ERROR, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize(errorCardTID);
            packetWriter.SendPacketAx(false);
        }
        /// <summary>
        /// Sends nothing when no situations are queued. The count is cast to a byte. A null entry
        /// logs, pauses the Unity editor and aborts without sending anything.
        /// </summary>
        public void OnSend_N_MATCH_SITUATION()
        {
            if (!isDefenseControl)
            {
                return;
            }
            int count = gameMgr.sendSituation.count;
            if (count == 0)
            {
                return;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_SITUATION);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_SITUATION, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize((byte)count);
            for (int i = 0; i < count; i++)
            {
                GameSituationInfo info = gameMgr.sendSituation[i];
                if (null == info)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                    return;
                }
                packetWriter.Serialize(info.cardTID);
                packetWriter.Serialize((byte)info.inning);
                packetWriter.Serialize((byte)info.inningType);
                packetWriter.Serialize((byte)info.situation);
                // Every entry carries the P position define value in this slot, ahead of the real
                // position byte.
                packetWriter.Serialize((byte)DefensePoitionType.P);
                packetWriter.Serialize((byte)info.position);
                packetWriter.Serialize((byte)info.index);
                packetWriter.Serialize((byte)info.overall);
                packetWriter.Serialize((byte)info.extraValue);
            }
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_SITUATION(PacketRead reader)
        {
            // Each entry starts with a sequence int that the sender does not write. The
            // define-position byte is read only to keep the reader aligned.
            int count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                GameSituationInfo info = new GameSituationInfo();
                info.sequence = reader.ReadInt32();
                info.cardTID = reader.ReadInt32();
                info.inning = reader.ReadByte();
                info.inningType = (InningType)reader.ReadByte();
                info.situation = (GameSituationType)reader.ReadByte();
                byte definePosition = reader.ReadByte();
                info.position = (PlayerPosition)reader.ReadByte();
                info.index = reader.ReadByte();
                info.overall = reader.ReadByte();
                info.extraValue = reader.ReadByte();
                gameMgr.gameSituation.Happend(info);
                Debug.Log(info.ToString());
            }
            // Sorting runs once, after every entry has been recorded.
            gameMgr.gameSituation.Sort();
        }
        /// <summary>
        /// Sent only by the defending client, only with a tagging player, and only in ThrowEnd,
        /// Control or Hold. Without a target player the target role is ePP_NONE.
        /// </summary>
        public void OnSend_N_MATCH_TAG(DPlayer tagPlayer, DEFENSE_ACTION_BASE tagBase, BASE_TAG_TYPE tagType, Player tagTargetPlayer, float startTime = 0.0f, float endTime = 0.0f)
        {
            if (!isDefenseControl)
            {
                return;
            }
            if (null == tagPlayer)
            {
                return;
            }
            if (gameMgr.GetGameState() != GameStateType.ThrowEnd && gameMgr.GetGameState() != GameStateType.Control && gameMgr.GetGameState() != GameStateType.Hold)
            {
                Debug.LogWarning("OnSend_N_MATCH_TAG failed - Game Status : " + gameMgr.GetGameState());
                return;
            }
            E_PLAYER_POSITION targetRole = E_PLAYER_POSITION.ePP_NONE;
            if (tagTargetPlayer != null)
            {
                targetRole = tagTargetPlayer.playerRole;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_TAG);
            PacketWriter packetWriter = netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_TAG, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize((byte)tagPlayer.DefenseRole);
            packetWriter.Serialize((byte)tagBase);
            packetWriter.Serialize((byte)tagType);
            packetWriter.Serialize((byte)targetRole);
            packetWriter.Serialize(startTime);
            packetWriter.Serialize(endTime);
            packetWriter.SendPacketAx(false);
        }
        public void Recv_E_MATCH_TAG(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_TAG);
            if (this.gameMgr.GetGameState() == GameStateType.ControlEnd)
            {
                this.gameMgr.SetGameState(GameStateType.Control, true);
            }
            if (gameMgr.GetGameState() != GameStateType.Control && gameMgr.GetGameState() != GameStateType.Hold)
            {
                Debug.LogWarning("Recv_E_MATCH_TAG failed - Game Status : " + gameMgr.GetGameState());
                return;
            }

            E_PLAYER_POSITION defenseRole = (E_PLAYER_POSITION)reader.ReadByte();
            DEFENSE_ACTION_BASE actionBase = (DEFENSE_ACTION_BASE)reader.ReadByte();
            BASE_TAG_TYPE tagType = (BASE_TAG_TYPE)reader.ReadByte();
            E_PLAYER_POSITION targetRole = (E_PLAYER_POSITION)reader.ReadByte();
            float startTime = reader.ReadFloat();
            float endTime = reader.ReadFloat();
            DPlayer player = gameMgr.defenseCoreMgr.GetPlayer(defenseRole);
            // The full payload is read before the player lookup, so an unknown role returns
            // without leaving bytes unread.
            if (null == player)
            {
                return;
            }

            switch (tagType)
            {
                case BASE_TAG_TYPE.Base_Tag_Cast:
                    {
                        // A cast first completes any pending throw catch. It then sets up the tag,
                        // plays the cast action and sets the runner reach motion for the tagged
                        // base.
                        if (DInvokeManager.IsInvoking("OnThrowCatch"))
                        {
                            DInvokeManager.RemoveInvoke("OnThrowCatch");
                            gameMgr.defenseCoreMgr.OnThrowCatch();
                        }
                        gameMgr.defenseCoreMgr.TAG_MANAGER.Setup_By_Network(player, actionBase, targetRole, startTime, endTime);
                        gameMgr.defenseCoreMgr.ACT_MANAGER.TagCastAct(gameMgr.defenseCoreMgr.TAG_MANAGER.Info);
                        gameMgr.defenseCoreMgr.SetRunnerReachMotion(actionBase);
                        break;
                    }
                case BASE_TAG_TYPE.Base_Tag_Cancel:
                    {
                        // Cancel and Action are ignored unless a tag has been set up, has not
                        // finished, and belongs to this same player.
                        if (gameMgr.defenseCoreMgr.TAG_MANAGER.SetupDone == false)
                        {
                            return;
                        }
                        if (gameMgr.defenseCoreMgr.TAG_MANAGER.PlayDone)
                        {
                            return;
                        }
                        if (player != gameMgr.defenseCoreMgr.TAG_MANAGER.Player)
                        {
                            return;
                        }
                        // Cancelling marks the tag done, gives the player the ball as of now and
                        // plays the catch-end action.
                        gameMgr.defenseCoreMgr.TAG_MANAGER.PlayDone = true;
                        player.State = DEFENSE_STATE_TYPE.HaveBall;
                        player.StateEndTime = gameMgr.defenseCoreMgr.CurTime;
                        player.SetParameter("CatchEndType", 3);
                        gameMgr.defenseCoreMgr.ACT_MANAGER.CatchEndAct(player, gameMgr.defenseCoreMgr.CurTime);
                        break;
                    }
                case BASE_TAG_TYPE.Base_Tag_Action:
                    {
                        if (gameMgr.defenseCoreMgr.TAG_MANAGER.SetupDone == false)
                        {
                            return;
                        }
                        if (gameMgr.defenseCoreMgr.TAG_MANAGER.PlayDone)
                        {
                            return;
                        }
                        if (player != gameMgr.defenseCoreMgr.TAG_MANAGER.Player)
                        {
                            return;
                        }
                        // The tag animation is played before the tag is marked done and the player
                        // is left holding the ball.
                        gameMgr.defenseCoreMgr.ACT_MANAGER.TagAct(gameMgr.defenseCoreMgr.TAG_MANAGER.Info);
                        gameMgr.defenseCoreMgr.TAG_MANAGER.PlayDone = true;
                        player.State = DEFENSE_STATE_TYPE.HaveBall;
                        break;
                    }
            }
        }
        public void Recv_E_BM_USER_OUT(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_BM_USER_OUT);
            // The penalty byte is stored on the interface. Only panelty_type.mode_3 switches this
            // client into view mode, and the reason int is read but not applied.
            byte paneltyType = reader.ReadByte();
            int reason = reader.ReadInt32();
            gameInterface.paneltyType = paneltyType;
            if ((int)panelty_type.mode_3 == paneltyType)
            {
                gameInterface.OnViewMode();
            }
        }
        /// <summary>
        /// Sent only by the defending client. The end position is reduced to x and z.
        /// </summary>
        public void OnSend_N_MATCH_FORMATION_BEHAV(DFieldFormationBehaviour behav)
        {
            if (!this.isDefenseControl)
            {
                return;
            }
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_FORMATION_BEHAV);

            PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_FORMATION_BEHAV, PACKET_ENCRYPT_TYPE.pET_NONE);
            packetWriter.Serialize((byte)behav.Player.DefenseRole);
            packetWriter.Serialize((byte)behav.actionType);
            packetWriter.Serialize((float)behav.startTime);
            packetWriter.Serialize((float)behav.endTime);
            packetWriter.Serialize((float)behav.endPos.x);
            packetWriter.Serialize((float)behav.endPos.z);
            packetWriter.SendPacketAx(false);
        }

        public void Recv_E_MATCH_FORMATION_BEHAV(PacketRead reader)
        {
            Debug.Log("Recv - " + Net.PROTOCOL_TYPE_AX.E_MATCH_FORMATION_BEHAV);
            byte roleIndex = reader.ReadByte();
            byte actionType = reader.ReadByte();
            float startTime = reader.ReadFloat();
            float endTime = reader.ReadFloat();
            float endPosX = reader.ReadFloat();
            float endPosZ = reader.ReadFloat();
            // The end position is rebuilt with y set to 0 before it is handed to the formation
            // manager.
            this.gameMgr.defenseCoreMgr.FIELD_FORMATION_MANAGER.RecieveFormationBehaviour(roleIndex, actionType, startTime, endTime, new Vector3(endPosX, 0, endPosZ));
        }
        /// <summary>
        /// No control gate applies, and the payload layout is left entirely to
        /// GProtocol.OnPack_USER_PLAYPATTERN.
        /// </summary>
        public void OnSend_N_MATCH_PLAYPATTERN(UserPlayPattern upp)
        {
            Debug.Log("Send - " + Net.PROTOCOL_TYPE_AX.N_MATCH_PLAYPATTERN);
            PacketWriter packetWriter = this.netMgr.PacketEx(Net.PROTOCOL_TYPE_AX.N_MATCH_PLAYPATTERN, PACKET_ENCRYPT_TYPE.pET_NONE);
            Net.GProtocol.OnPack_USER_PLAYPATTERN(packetWriter, upp);
            packetWriter.SendPacketAx(false);
        }
    }
}
