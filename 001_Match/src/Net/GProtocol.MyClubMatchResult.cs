/*
 * Parses the server's reply to a finished club-versus match and applies it. Inning scores, player
 * lists, substitutions, pitcher and batter records and the decisive pitchers go into a
 * Match.GameLoader, which is finally applied to the versus match data manager. Experience, ranking
 * points, rewards and currency go to the club manager, the returned result object and the user
 * account. A small send method reports the team overall rating. The private readers walk staff,
 * team-skill, player-change, record and recent-result lists; each shares the caller's PacketRead
 * and must be called exactly where its list starts, because every read advances the reader.
 */
using MyClub;
using System;
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
		#region auto api
			/// <summary>
			/// The game-result protocol is unlocked and the waiting UI hidden before any parsing.
			/// Every field is read in the server's wire order, so reordering any read shifts every
			/// later value. Team TIDs and user codes come from the existing versus match data
			/// rather than from packet bytes. The method ends by disconnecting from ASERVER.
			/// </summary>
			public static void OnRecv_E_MATCH_GAME_RESULT_MYCLUB(PacketRead reader, out MyClubVersusMatchResult matchResult) {
			Packet.Unlock(PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT);
			WaitingUI.Active(false);
			/*****Read Start*****/
			byte homeTID = reader.ReadByte();
			byte awayTID = reader.ReadByte();
			// The play type is fixed to Play here; it is not taken from the packet.
			Match.PlayType playType = Match.PlayType.Play;
			int stadiumTID = reader.ReadByte();
			int timeTID = reader.ReadByte();
			byte playInningType = reader.ReadByte();
			byte playInning = reader.ReadByte();
			byte updateCount = reader.ReadByte();
			Match.DataManager matchDataMgr = myClubMgr.versus.matchDataMgr;
			Match.GameLoader gLoader = new Match.GameLoader();
			gLoader.isNetMode = true;
			gLoader.playType = playType;
			gLoader.homeTeamInfo.teamTID = matchDataMgr.homeTeamTID;
			gLoader.homeTeamInfo.userID = matchDataMgr.teamMgr.homeTeam.userCode;
			gLoader.awayTeamInfo.teamTID = matchDataMgr.awayTeamTID;
			gLoader.awayTeamInfo.userID = matchDataMgr.teamMgr.awayTeam.userCode;
			gLoader.playInning = playInning;
			gLoader.playInningType = (Match.InningType)playInningType;
			short inningListNum = reader.ReadInt16();
			// Each inning entry is a byte inning, a byte half and an int16 score. Top halves are
			// credited to the away team and bottom halves to the home team, because the away side
			// bats first; any other half type is read and dropped. Example: (3, Top, 2) adds a
			// score of 2 for inning 3 to awayTeamInfo.
			for (int i = 0; i < inningListNum; i++) {
				int inning = reader.ReadByte();
				Match.InningType type = (Match.InningType)reader.ReadByte();
				int score = reader.ReadInt16();
				switch (type) {
				case Match.InningType.Top: gLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(inning, score)); break;
				case Match.InningType.Bottom: gLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(inning, score)); break;
				}
			}
			// Player lists and change lists arrive away-first, then home.
			OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.awayTeamInfo.players);
			OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gLoader.homeTeamInfo.players);
			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.awayTeamInfo.changeDatas);
			OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gLoader.homeTeamInfo.changeDatas);
			// Record lists switch to home-first: home pitchers, home batters, away pitchers, then
			// away batters. This order has to match the server's layout.
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.pitcherRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.homeTeamInfo.batterRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.pitcherRecords);
			OnRead_E_MATCH_PLAYER_RECORD(reader, out gLoader.awayTeamInfo.batterRecords);
			gLoader.winPitcherID = reader.ReadInt32();
			gLoader.losePitcherID = reader.ReadInt32();
			gLoader.savePitcherID = reader.ReadInt32();
			OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gLoader.gameSituation);
			matchResult = new MyClubVersusMatchResult();
			// Captured before the account experience is overwritten from the packet further down,
			// so the result keeps the pre-match value.
			matchResult.prevExp = userInfo.account.accountExp;
			byte cUpdateNum = reader.ReadByte();
			// The reward list is emptied and sized for this reply's count before any entry is
			// added.
			myClubMgr.versus.gameReward.Clear();
			myClubMgr.versus.gameReward.NewPlayerExp(cUpdateNum);
			for (int i = 0; i < cUpdateNum; i++) {
				int itemUID = reader.ReadInt32();
				int addExp = reader.ReadInt32();
				// Players missing from the roster or without club info are skipped, but their two
				// ints have already been read, so the stream stays aligned. AddPlayerExp receives
				// the training experience before AddExp runs; with 120 stored and 30 added, 120 is
				// passed as the old value.
				PlayerBase player = myClubMgr.roster.FindCard(itemUID);
				if (player != null && player.myClubInfo != null) {
					myClubMgr.versus.gameReward.AddPlayerExp(player, addExp, player.myClubInfo.training.exp);
					player.myClubInfo.training.AddExp(addExp);
				}
			}
			long curAccountExp = reader.ReadInt64();
			int resultPoint = reader.ReadInt32();
			int succeedPoint = reader.ReadInt32();
			int totalPoint = reader.ReadInt32();
			int rank = reader.ReadInt32();
			matchResult.resultPoint = resultPoint;
			matchResult.successPoint = succeedPoint;
			matchResult.totalPoint = totalPoint;
			// Previous win points are taken from the current rank before SetRank overwrites it.
			matchResult.prevPoint = myClubMgr.versus.action.curRank.winPoint;
			myClubMgr.versus.action.curRank.SetRank(3, 0, rank);
			byte failCount = reader.ReadByte();
			int resultReward = reader.ReadInt32();
			matchResult.resultReward = resultReward;
			byte curResult_ResultType = reader.ReadByte();
			int curResult_ResultMemory = reader.ReadInt32();
			byte recordHighlightType = reader.ReadByte();
			int recordReward = reader.ReadInt32();
			matchResult.recordReward = recordReward;
			long extraReward = reader.ReadInt64();
			matchResult.extraReward = (int)extraReward;
			// Each equipment entry is two int32 values.
			byte equipListNum = reader.ReadByte();
			for (int i = 0; i < equipListNum; i++) {
				int prepareEquipItemTID = reader.ReadInt32();
				int prepareEquipItemCount = reader.ReadInt32();
			}
			long gold = reader.ReadInt64();
			long cash = reader.ReadInt64();
			long mileAge = reader.ReadInt64();
			long accountExp = reader.ReadInt64();
			/*****Read Over*****/
			/*****Apply Start*****/
			userInfo.account.accountExp = accountExp;
			// Account experience and all three currencies are applied only after the whole packet
			// has been read.
			userInfo.SetMoney(MoneyType.Gold, gold);
			userInfo.SetMoney(MoneyType.Cash, cash);
			userInfo.SetMoney(MoneyType.Mileage, mileAge);
			// Applied last, once gLoader holds every parsed section.
			gLoader.ApplyMatchResult(matchDataMgr);
			/*****Apply Over*****/
			netMgr.Disconnect(SERVER_TYPE.ASERVER);
		}
		/// <summary>
		/// Sends the team overall as a single byte. Unlike the season requests, it takes no packet
		/// lock and shows no waiting UI. It returns Failed only when the send call reports failure.
		/// </summary>
		public static Result OnSend_N_MYCLUB_OVERALL_SYNC(byte teamOverall) {
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_MYCLUB_OVERALL_SYNC);
			writer.Serialize(teamOverall);
			if (!writer.SendPacketEx(false)) return Result.Failed;
			return Result.OK;
		}
		/// <summary>
		/// Reads a count byte, then entries of byte contract type, int32 staff TID and byte skill
		/// count. headCoachTID is overwritten by every entry whose contract type is 0, so the last
		/// such entry wins; when there is none, it keeps the caller's value.
		/// </summary>
		private static void OnRead_A_STAFF_MYCLUB(PacketRead reader, ref int headCoachTID) {
			byte num = reader.ReadByte();
			for (byte i = 0; i < num; i++) {
				/*****Read Start*****/
				int contractType = reader.ReadByte();
				int staffTID = reader.ReadInt32();
				byte skillCount = reader.ReadByte();
				if (contractType == 0) headCoachTID = staffTID;
				/*****Read Over*****/
			}
		}
		/// <summary>
		/// Layout: a count byte, then an int32 TID and a byte count per entry.
		/// </summary>
		private static void OnRead_A_TEAMSKILL_MYCLUB(PacketRead reader) {
			byte num = reader.ReadByte();
			for (int i = 0; i < num; i++) {
				int tid = reader.ReadInt32();
				int count = reader.ReadByte();
			}
		}
		/// <summary>
		/// Layout: a count byte, then three int32 values per entry: item UID, source TID and
		/// uniform TID.
		/// </summary>
		private static void OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(PacketRead reader) {
			byte num = reader.ReadByte();
			for (byte i = 0; i < num; i++) {
				/*****Read Start*****/
				int itemUID = reader.ReadInt32();
				int fromTID = reader.ReadInt32();
				int uniformTID = reader.ReadInt32();
			}
		}
		/// <summary>
		/// Layout: a count byte, then per entry an int32 item UID followed by 18 int16 record
		/// values.
		/// </summary>
		private static void OnRead_A_PLAYER_RECORD_MYCLUB(PacketRead reader) {
			byte num = reader.ReadByte();
			for (byte i = 0; i < num; i++) {
				/*****Read Start*****/
				int itemUID = reader.ReadInt32();
				for (int j = 0; j < 18; j++) {//R_INNING
					short value = reader.ReadInt16();
				}
			}
		}
		/// <summary>
		/// Appends one side's season records to that side's seasonRecords list, creating the list
		/// on first use. Each entry is an int32 UID and 18 int16 values. tempRec is reused across
		/// entries, and all 18 slots are overwritten before they are used.
		/// </summary>
		private static void OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(PacketRead reader, bool isPitcher, FieldType fieldType, List<Match.xPlayerData> players, ref Match.GameLoader gLoader) {
			int[] tempRec = new int[18];
			List<IRecord> list = null;
			if (fieldType == FieldType.Home) {
				if (gLoader.homeTeamInfo.seasonRecords == null) gLoader.homeTeamInfo.seasonRecords = new List<IRecord>();
				list = gLoader.homeTeamInfo.seasonRecords;
			} else if (fieldType == FieldType.Away) {
				if (gLoader.awayTeamInfo.seasonRecords == null) gLoader.awayTeamInfo.seasonRecords = new List<IRecord>();
				list = gLoader.awayTeamInfo.seasonRecords;
			}
			byte num = reader.ReadByte();
			for (byte i = 0; i < num; i++) {
				int itemUID = reader.ReadInt32();
				for (int j = 0; j < 18; j++) {
					int record = reader.ReadInt16();
					tempRec[j] = record;
				}
				// The values are read before this lookup, so a UID that maps to a TID below 1 in
				// players can be skipped without breaking stream alignment.
				int tid = Utility.GetPlayerTIDByUIDAtInGameData(itemUID, players);
				if (tid < 1) continue;
				// isPitcher decides whether the 18 values become PitcherRecord or BatterRecord
				// types, matched by index.
				if (isPitcher) {
					PitcherRecord pRec = new PitcherRecord(itemUID, tid, 0);
					for (int j = 0; j < 18; j++) {
						pRec.SetRecord((PitcherRecord.Type)j, tempRec[j]);
					}
					list.Add(pRec);
				} else {
					BatterRecord bRec = new BatterRecord(itemUID, tid, 0);
					for (int j = 0; j < 18; j++) {//R_INNING
						bRec.SetRecord((BatterRecord.Type)j, tempRec[j]);
					}
					list.Add(bRec);
				}
			}
		}
		/// <summary>
		/// Entry layout: byte home/away flag, int32 opposing TID, int32 own TID, two int16 totals,
		/// byte result and double time. Each entry is appended to the caller's list.
		/// </summary>
		private static void OnRead_A_TEAM_RECENT_RECORD_MYCLUB(PacketRead reader, ref List<Match.xTeamRecentRecord> lst) {
			byte num = reader.ReadByte();
			for (byte i = 0; i < num; i++) {
				int awayTeamTID = 0;
				int homeTeamTID = 0;
				/*****Read Start*****/
				int homeAway = reader.ReadByte(); //0:Home 1:Away
				int opposingTeamTID = reader.ReadInt32();
				int teamTID = reader.ReadInt32();
				short oppoTeamTotalScore = reader.ReadInt16();
				short teamTotalScore = reader.ReadInt16();
				int resultType = reader.ReadByte(); //0:Win 1:Lose 2:Draw 3:EndPlay
				double time = reader.ReadDouble(); //Ticks
				// The flag decides which TID goes to which side. With flag 1, own TID 7 and
				// opposing TID 9, the record gets away 7 and home 9.
				if (homeAway == 0) {
					awayTeamTID = opposingTeamTID;
					homeTeamTID = teamTID;
				} else {
					awayTeamTID = teamTID;
					homeTeamTID = opposingTeamTID;
				}
				Match.xTeamRecentRecord data = new Match.xTeamRecentRecord();
				data.awayTeamTID = awayTeamTID;
				data.homeTeamTID = homeTeamTID;
				data.awayScore = homeAway == 0 ? oppoTeamTotalScore : teamTotalScore;
				data.homeScore = homeAway == 0 ? teamTotalScore : oppoTeamTotalScore;
				data.state = resultType;
				data.date = time;
				lst.Add(data);
			}
		}
		#endregion
	}
}
