/*
 * Request and reply handlers for the club season. Each request locks its protocol, shows the
 * waiting UI and sends. The matching reply unlocks, hides the UI, builds a Result from the reader
 * and parses the body only when that result is OK. All state lands in the club's Season manager:
 * the load state advances through BaseInfo, then TeamInfo or Ending, then Record, then Schedule as
 * the play-info, info, team and record replies succeed. Later replies therefore rely on the
 * schedule and team managers filled by earlier ones. Season start and destroy switch the create
 * state, and match start turns a reply plus local tables into data for the season's match data
 * manager.
 */
using System;
using System.Collections.Generic;

namespace Net
{
    using MyClub;
    using LeagueSeason;
    using Utility = MyClub.Utility;

    public static partial class GProtocol
    {
        /// <summary>
        /// Shorthand for the club manager's season, evaluated on each access.
        /// </summary>
        static Season seasonMgr { get { return myClubMgr.season; } }
        #region auto api
        /// <summary>
        /// The request has an empty body. It returns Failed if the send fails and OK otherwise; the
        /// reply arrives through OnRecv_A_SEASON_PLAY_INFO.
        /// </summary>
        public static Result OnSend_R_SEASON_PLAY_INFO()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_PLAY_INFO);
            WaitingUI.Active(true);
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_PLAY_INFO);
            if (!packet.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        public static Result OnRecv_A_SEASON_PLAY_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_PLAY_INFO);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                /*****Read Start*****/
                int level = reader.ReadByte();
                int seriesType = reader.ReadByte();
                int round = reader.ReadByte();
                byte maxGameCount = reader.ReadByte();
                byte progressGameCount = reader.ReadByte();
                // Game counts and the schedule's series, level and round are stored before the
                // award list is parsed.
                seasonMgr.SetGameCount(maxGameCount, progressGameCount);
                seasonMgr.scheduleMgr.Set((LeagueSeason.SeriesType)seriesType, level, round);
                // Each award entry is byte, int32, int32, byte, byte, int32. The level manager
                // receives the result type, the last team TID and the player card TID, in that
                // order.
                byte awardResultCount = reader.ReadByte();
                for (int i = 0; i < awardResultCount; i++)
                {
                    byte resultType = reader.ReadByte();
                    int result_MyTeamTID = reader.ReadInt32();
                    int result_OtherPlayerCardTID = reader.ReadInt32();
                    byte teamAwardCount = reader.ReadByte();
                    byte personalAwardCount = reader.ReadByte();
                    int result_OtherTEamTID = reader.ReadInt32();
                    seasonMgr.levelMgr.Add(resultType, result_OtherTEamTID, result_OtherPlayerCardTID);
                }
                // A series type other than None marks the create state as WasCreated. The load
                // state becomes BaseInfo in either case.
                if (seasonMgr.scheduleMgr.seriesType != SeriesType.None) seasonMgr.OnCreateState(SeasonCreateState.WasCreated);
                seasonMgr.OnLoadState(SeasonLoadState.BaseInfo);
            }
            return result;
        }

        public static Result OnSend_R_SEASON_INFO()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO);
            WaitingUI.Active(true);
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO);
            if (!packet.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        public static Result OnRecv_A_SEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO);
            WaitingUI.Active(false);
            // The load state is set to Failed before parsing, so an error result or any early
            // return leaves it Failed; only a complete parse moves it on.
            seasonMgr.OnLoadState(SeasonLoadState.Failed);
            Result result = new Result(reader);
            if (result.isOK)
            {
                /*****Read Start*****/
                byte seasonType = reader.ReadByte();
                byte level = reader.ReadByte();
                byte seriesType = reader.ReadByte();
                int matchSheduleCount = reader.ReadInt32();
                byte round = reader.ReadByte();
                byte scheduleEndState = reader.ReadByte();
                byte PennantRaceState = reader.ReadByte();
                int itemState = reader.ReadByte();
                // Any nonzero byte counts as true.
                bool playResult = reader.ReadByte() > 0 ? true : false;
                byte matchResult = reader.ReadByte();
                byte playTypeState = reader.ReadByte();
                byte maxGameCount = reader.ReadByte();
                byte progressGameCount = reader.ReadByte();
                SeriesType type = (SeriesType)seriesType;
                // A reply whose series is None returns a new Result(0, 1001) instead of the OK
                // result, before any manager is touched, and the load state stays Failed.
                if (type == SeriesType.None) return new Result(0, 1001);
                seasonMgr.SetGameCount(maxGameCount, progressGameCount);
                ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                TeamManager teamSchedule = seasonMgr.teamMgr;
                // Only whether itemState is above zero matters here: 0 gives MatchState 0, and any
                // positive value gives 1.
                MatchState matchState = (MatchState)(itemState > 0 ? 1 : 0);//0:NormalPlay,1:ChampionsShipPlay,2:EntryMatch 만 체크

                // The schedule is started, reset to the received series and round, and then given
                // the last match result, in that order. Home-run derby and all-star are both set
                // to 0.
                scheduleMgr.Start(matchSheduleCount, level, false);
                scheduleMgr.Reset((SeriesType)seriesType, round, matchState);
                scheduleMgr.Result(matchResult, playTypeState, playResult);
                scheduleMgr.SetHRDerby(0);
                scheduleMgr.SetAllStar(0);
                // A SeasonResult series marks the season as ended and loads Ending. Any other
                // series continues with TeamInfo, which the team reply then advances.
                if (type == SeriesType.SeasonResult) {
                    seasonMgr.OnSeasonState(ProgressState.End);
                    seasonMgr.OnLoadState(SeasonLoadState.Ending);
                } else {
                    seasonMgr.OnSeasonState(ProgressState.Ing);
                    seasonMgr.OnLoadState(SeasonLoadState.TeamInfo);
                }
            }
            return result;
        }

        public static Result OnSend_R_SEASON_INFO_TEAM()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_TEAM);
            WaitingUI.Active(true);
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_TEAM);
            if (!packet.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Rebuilds every season team's win, lose and draw counts from the reply and moves the load
        /// state to Record on success.
        /// </summary>
        public static Result OnRecv_A_SEASON_INFO_TEAM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_TEAM);
            WaitingUI.Active(false);
            seasonMgr.OnLoadState(SeasonLoadState.Failed);
            Result result = new Result(reader);
            if (result.isOK)
            {
                ScheduleManager schedule = seasonMgr.scheduleMgr;
                TeamManager tMgr = seasonMgr.teamMgr;
                int userTeamTID = seasonMgr.userTeamTID;
                // The team manager is cleared first, so team data comes only from this reply.
                tMgr.Clear();
                /*****Read Start*****/
                int teamNum = reader.ReadByte();
                for (int i = 0; i < teamNum; i++)
                {
                    // Entry layout: int32 team TID, then the bytes progress, win, draw and lose.
                    int seasonTeamTID = reader.ReadInt32();
                    byte progressNum = reader.ReadByte();
                    byte winNum = reader.ReadByte();
                    byte drawNum = reader.ReadByte();
                    byte loseNum = reader.ReadByte();
                    // The team is built for the schedule level and flagged as the user's team when
                    // its TID equals userTeamTID. A null team returns Result(0, 1001) mid-list,
                    // leaving the load state Failed.
                    Team team = MyClub.Utility.BuildSeasonTeam(schedule.level, seasonTeamTID, seasonTeamTID == userTeamTID);
                    if (team == null) return new Result(0, 1001);
                    // The argument order here is win, lose, draw, which differs from the wire
                    // order win, draw, lose.
                    team.rankInfo.ApplyTeamRecord(winNum, loseNum, drawNum, 0);//개인기록으로 인해 계산됨
                    team.SetGameCountFromRankInfo();
                    OtherRecord otherRecord = new OtherRecord();
                    otherRecord.winCount = winNum;
                    otherRecord.loseCount = loseNum;
                    otherRecord.drawCount = drawNum;
                    team.SetTotalSeasonResult(otherRecord);
                }
                /*****Read Over*****/
                seasonMgr.scheduleMgr.InitSeasonTeamRecords();
                seasonMgr.OnLoadState(SeasonLoadState.Record);
            }
            return result;
        }

        public static Result OnSend_R_SEASON_INFO_RECORD()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_RECORD);
            WaitingUI.Active(true);
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_RECORD);
            if (!packet.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Fills season totals and per-player records into teams that the team reply already
        /// created; teams or players that cannot be found are skipped or return coded results.
        /// Reaching the end sets the load state to Schedule.
        /// </summary>
        public static Result OnRecv_A_SEASON_INFO_RECORD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_RECORD);
            WaitingUI.Active(false);
            seasonMgr.OnLoadState(SeasonLoadState.Failed);
            Result result = new Result(reader);
            if (result.isOK)
            {
                TeamManager tMgr = seasonMgr.teamMgr;
                /*****Read Start*****/
                //R_SEASON_INFO_TEAM 에서 모든 팀 승/패/무/경기수 기록 되어 있음
                OtherRecord otherScoreRecord = new OtherRecord();
                // The user team's totals arrive as three int32 values in win, lose, draw order,
                // unlike the byte counts in the team reply.
                otherScoreRecord.winCount = reader.ReadInt32();
                otherScoreRecord.loseCount = reader.ReadInt32();
                otherScoreRecord.drawCount = reader.ReadInt32();
                seasonMgr.userTeam.SetTotalSeasonResult(otherScoreRecord);
                TeamTotalRecord teamUserRecord = new TeamTotalRecord(seasonMgr.userTeamTID, seasonMgr.userTeamTID);
                // Next come 18 int32 pitcher values and 18 int32 batter values for the user team.
                // All 36 are read, but only the first 15 batter values are stored, as
                // BatterRecord.Type indices 0 to 14.
                for (int i = 0; i < 18; i++)
                {
                    int recordValue = reader.ReadInt32();
                    if (i < 18) teamUserRecord.pitcherRecords.SetRecord((PitcherRecord.Type)i, recordValue);
                }
                for (int i = 0; i < 18; i++)
                {
                    int recordValue = reader.ReadInt32();
                    if (i < 15) teamUserRecord.batterRecords.SetRecord((BatterRecord.Type)i, recordValue);
                }
                seasonMgr.userTeam.SetTotalSeasonRecord(teamUserRecord);
                // Per-team pitcher totals follow: a count byte, then per team an int32 TID and 18
                // int32 values. The values are stored into that team's existing total record; a
                // team with no total record returns Result(0, 1002).
                int teamRecordCount = reader.ReadByte();
                for (int i = 0; i < teamRecordCount; i++)
                {
                    int team_PitcherTeamTID = reader.ReadInt32();
                    Team team_Pitcher = tMgr.FindTeam(team_PitcherTeamTID);
                    if (team_Pitcher == null) { for (int j = 0; j < 18; j++) reader.ReadInt32(); continue; }
                    TeamTotalRecord team_PitcherRecord = team_Pitcher.recordInfo.totalRecord;
                    if (team_PitcherRecord == null) return new Result(0, 1002);
                    for (int j = 0; j < 18; j++)
                    {
                        int recordValue = reader.ReadInt32();
                        if (j < 18) team_PitcherRecord.pitcherRecords.SetRecord((PitcherRecord.Type)j, recordValue);
                    }
                }
                // Batter totals use the same layout and keep the first 15 of each team's 18
                // values. A missing total record returns Result(0, 1004).
                int teamBatterRecordCount = reader.ReadByte();
                for (int i = 0; i < teamBatterRecordCount; i++)
                {
                    int team_BatterTeamTID = reader.ReadInt32();
                    Team team_Batter = tMgr.FindTeam(team_BatterTeamTID);
                    if (team_Batter == null) { for (int j = 0; j < 18; j++) reader.ReadInt32(); continue; }
                    TeamTotalRecord team_BatterRecord = team_Batter.recordInfo.totalRecord;
                    if (team_BatterRecord == null) return new Result(0, 1004);
                    for (int j = 0; j < 18; j++)
                    {
                        int recordValue = reader.ReadInt32();
                        if (j < 15) team_BatterRecord.batterRecords.SetRecord((BatterRecord.Type)j, recordValue);
                    }
                }
                // Per-player pitcher values are int16, not int32 like the team totals. The player
                // is found by item UID across the season teams. The record is keyed by the
                // player's card UID, card TID and owning team TID, and is tagged with the main
                // position before insertion.
                int pitcherRecordCount = reader.ReadByte();
                for (int i = 0; i < pitcherRecordCount; i++)
                {
                    int itemUID_Pitcher = reader.ReadInt32();
                    Team team_Pitcher = null;
                    PlayerBase player_Pitcher = seasonMgr.teamMgr.FindPlayerInTeam(itemUID_Pitcher, out team_Pitcher);
					if (team_Pitcher == null) { for (int j = 0; j < 18; j++) reader.ReadInt16(); continue; } // 대항 유저의 기록은 이벤트에서 처리
                    // When a team is found without its player, the method returns Result(0, 1006).
                    if (player_Pitcher == null) return new Result(0, 1006);
                    PitcherRecord record = new PitcherRecord(player_Pitcher.cardUID, player_Pitcher.cardTID, team_Pitcher.teamTID);
                    record.SetBaseInfo((int)player_Pitcher.mainPosition);
                    for (int j = 0; j < 18; j++)
                    {
                        int recordValue = reader.ReadInt16();
                        if (j < 18) record.SetRecord((PitcherRecord.Type)j, recordValue);
                    }
                    team_Pitcher.recordInfo.InsertPitcherRecord(record, true);
                }
                // Batter records follow the same pattern and keep 15 of the 18 values. A missing
                // player returns Result(0, 1008).
                int batterRecordCount = reader.ReadByte();
                for (int i = 0; i < batterRecordCount; i++)
                {
                    int itemUID_Batter = reader.ReadInt32();
                    Team team_Batter = null;
                    PlayerBase player_Batter = seasonMgr.teamMgr.FindPlayerInTeam(itemUID_Batter, out team_Batter);
					if (team_Batter == null) { for (int j = 0; j < 18; j++) reader.ReadInt16(); continue; } // 대항 유저의 기록은 이벤트에서 처리
                    if (player_Batter == null) return new Result(0, 1008);
                    BatterRecord record = new BatterRecord(player_Batter.cardUID, player_Batter.cardTID, team_Batter.teamTID);
                    record.SetBaseInfo((int)player_Batter.mainPosition);
                    for (int j = 0; j < 18; j++)
                    {
                        int recordValue = reader.ReadInt16();
                        if (j < 15) record.SetRecord((BatterRecord.Type)j, recordValue);
                    }
                    team_Batter.recordInfo.InsertBatterRecord(record, true);
                }
                /*****Read Over*****/
                seasonMgr.OnLoadState(SeasonLoadState.Schedule);
            }
            return result;
        }

        public static Result OnSend_R_SEASON_INFO_ROUND()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_INFO_ROUND);
            WaitingUI.Active(true);
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_INFO_ROUND);
            if (!packet.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Fills results into pennant matches that are already scheduled. It requires scheduleMgr
        /// and its pennant race to report isValid; otherwise it returns Result(0, 1001) without
        /// reading the body. It never changes the load state.
        /// </summary>
        public static Result OnRecv_A_SEASON_INFO_ROUND(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_INFO_ROUND);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                PennantRace pennantRace = seasonMgr.scheduleMgr.pennantRace;
                if (!seasonMgr.scheduleMgr.isValid || !seasonMgr.scheduleMgr.pennantRace.isValid) return new Result(0, 1001);
                /*****Read Start*****/
                short pennantListNum = reader.ReadInt16();
                for (int i = 0; i < pennantListNum; i++)
                {
                    int round = reader.ReadByte();
                    int awayTeamTID = reader.ReadInt32();
                    int homeTeamTID = reader.ReadInt32();
                    short awayTeamScore = reader.ReadInt16();
                    short homeTeamScore = reader.ReadInt16();
                    int stadiumTID = reader.ReadInt32();
                    int weatherTID = reader.ReadInt32();
                    // A match is found by its round and both team TIDs. Entries with no matching
                    // schedule entry have already been read in full, so skipping them keeps the
                    // stream aligned.
                    MatchInfo matchInfo = pennantRace.matchSchedule.Find(round, awayTeamTID, homeTeamTID);
                    if (matchInfo != null)
                    {
                        matchInfo.Result(awayTeamScore, homeTeamScore);
                        matchInfo.ResultEx(stadiumTID, weatherTID);
                    }
                }
                /*****Read Over*****/
            }
            return result;
        }

        /// <summary>
        /// The body is a constant first byte of 0, then the level byte, then the user team TID as
        /// an int32.
        /// </summary>
        public static Result OnSend_R_SEASON_START(byte level, int userTeamTID)
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_START);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_START);
            writer.Serialize((byte)0);
            writer.Serialize(level);
            writer.Serialize(userTeamTID);
            if (!writer.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        public static Result OnRecv_A_SEASON_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_START);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // On success the season is marked as newly created and loading restarts from
                // BaseInfo.
                seasonMgr.OnCreateState(SeasonCreateState.NowCreate);
                seasonMgr.OnLoadState(SeasonLoadState.BaseInfo);
				// Every roster player's used stamina and fatigue are reset to 0 for the new
				// season; a null roster list is skipped.
				List<PlayerBase> players = myClubMgr.roster.GetPlayers();
				if (players != null) {
					foreach (PlayerBase player in players) {
						player.useStamina = 0;
						player.fatigue = 0;
					}
				}
			}
            return result;
        }

        public static Result OnSend_R_SEASON_DESTROY()
        {
            Packet.Lock(PROTOCOL_TYPE.R_SEASON_DESTROY);
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_DESTROY);
            if (!writer.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        public static Result OnRecv_A_SEASON_DESTROY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_DESTROY);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // Season data is cleaned up before the create state returns to NotCreate.
                seasonMgr.CleanUp();
                seasonMgr.OnCreateState(SeasonCreateState.NotCreate);
            }
            return result;
        }

        #endregion
        #region manual api
        /// <summary>
        /// This is the only request here that checks the lock result. If the lock is already held,
        /// it returns Locked at once, without showing the waiting UI or sending. The body is the
        /// play type byte followed by the item UID.
        /// </summary>
        public static Result OnSend_R_SEASON_MATCH_START(byte playType, int uniformTID, int itemUID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_MATCH_START)) return Result.Locked;
            WaitingUI.Active(true);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_MATCH_START);
            writer.Serialize(playType);
            writer.Serialize(itemUID);
			if (!writer.SendPacketEx(false)) return Result.Failed;
            return Result.OK;
        }
        /// <summary>
        /// Builds a season match from the reply and local tables. The lock and waiting UI are
        /// cleared first, so every early error return leaves them cleared and the result code tells
        /// which step failed.
        /// </summary>
        public static Result OnRecv_A_SEASON_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_MATCH_START);
            WaitingUI.Active(false);
            Result result = new Result(reader);
            if (result.isOK)
            {
                ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
                TeamManager teamMgr = seasonMgr.teamMgr;
                Match.DataManager matchDataMgr = scheduleMgr.matchDataMgr;
                Match.DataLoader dataLoader = new Match.DataLoader();
                Match.GameLoader gameLoader = new Match.GameLoader();
                /*****Read Start*****/
                byte playTypeTID = reader.ReadByte();
                Match.PlayType playType = LeagueManager.ConvertByteToPlayType(playTypeTID);
                FieldType fieldType = (FieldType)reader.ReadByte();
                int weatherTid = reader.ReadInt32();
                int timeTid = reader.ReadInt32();
                byte temperature = reader.ReadByte();
                int addFatigue = reader.ReadInt32();
                int headPieceUID = reader.ReadInt32();
                int headPieceUseNum = reader.ReadInt32();
                int gloveUID = reader.ReadInt32();
                int bbalUID = reader.ReadInt32();
                int bbalUseNum = reader.ReadInt32();
                int opposingTeamTID = reader.ReadInt32();
                int manageTeamTID = reader.ReadInt32();
                int batorPassiveTrainingCount = reader.ReadByte();
                int pitcherPassiveTrainingCount = reader.ReadByte();

                ItemBase itemInfo;
                // When a ball item is given, one is deducted locally through UseItem. With a
                // positive bbalUseNum, a null item returns Result(0, 1001). The returned item's
                // itemCount must equal bbalUseNum, or Result(0, 1002) is returned: itemCount 3
                // against 3 passes, while 4 against 3 fails.
                if (0 < bbalUID)//클라이언트는 아이템을 차감만 시킨다.
                {
                    itemInfo = itemMgr.UseItem(bbalUID, 1);
                    if (itemInfo == null && 0 < bbalUseNum)
                    {
                        return new Result((ushort)0, 1001);
                    }
                    if(0 < bbalUseNum)
                    {
                        if (itemInfo.itemCount != bbalUseNum)
                        {
                            return new Result((ushort)0, 1002);
                        }
                    }
                }

                // The received play type is applied as both play types with PlayStyle.All. This
                // has to happen before the loader copies playStyle, passInning and the match
                // number from the schedule.
                scheduleMgr.ApplyPlayType(playType, playType, Match.PlayStyle.All);
                dataLoader.gameNo = scheduleMgr.GetMatchNo();
                dataLoader.weatherTID = weatherTid;
                dataLoader.timeTID = timeTid;
                dataLoader.temperature = temperature;
                dataLoader.playStyle = scheduleMgr.playStyle;
                dataLoader.passInning = scheduleMgr.passInning;
                // The stadium always follows the managed team's TID, whatever field type is
                // received.
                dataLoader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(manageTeamTID);
                dataLoader.isWithDH = true;
                dataLoader.isAllStar = false;

                // The inning range comes from the play-type settings row for the schedule's
                // playInning. Without a row, the game runs innings 1 to 12.
                PlayTypeSettingData playInning = PlayTypeSettingTBL.GetData(scheduleMgr.playInning);
                dataLoader.startInning = playInning == null ? 1 : playInning.startInning;
                dataLoader.endInning = playInning == null ? 12 : playInning.endInning;

                // The opposing team always fills the away slot and the managed team the home slot.
                // The bool argument is true for the slot that matches the received field type. A
                // failure returns 1001 for away and 1002 for home.
                if (!OnRead_SEASON_MATCH_TEAM(ref dataLoader.awayTeamData, opposingTeamTID, batorPassiveTrainingCount, fieldType == FieldType.Away, addFatigue))
                    return new Result(0, 1001);
                if (!OnRead_SEASON_MATCH_TEAM(ref dataLoader.homeTeamData, manageTeamTID, pitcherPassiveTrainingCount, fieldType == FieldType.Home, addFatigue))
                    return new Result(0, 1002);
                // Player lists are read away first. After both are read, the side opposite the
                // received field type gets lineup stats from OnRead_A_SEASON_MATCH_AI_PLAYER,
                // keyed by that side's team TID.
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.homeTeamData.players);
                /*****Read Over*****/
                if (fieldType == FieldType.Away) OnRead_A_SEASON_MATCH_AI_PLAYER(manageTeamTID, ref dataLoader.homeTeamData.players);
                else if (fieldType == FieldType.Home) OnRead_A_SEASON_MATCH_AI_PLAYER(opposingTeamTID, ref dataLoader.awayTeamData.players);

                int myClubStaffTID = 0;
                int otherClubStaffTID = 0;
                // Two staff lists follow in the stream, mine first. Each yields the TID of its
                // contract-type-0 entry, or stays 0 when there is none.
                OnRead_A_STAFF_MYCLUB(reader, ref myClubStaffTID);
                OnRead_A_STAFF_MYCLUB(reader, ref otherClubStaffTID);

                // These calls take no reader, so they do not advance the stream.
                OnRead_A_SEASON_RECENT_RECORD(opposingTeamTID, ref dataLoader.awayRecord);
                OnRead_A_SEASON_RECENT_RECORD(manageTeamTID, ref dataLoader.homeRecord);

                gameLoader.playTypeBegin = playType;
                gameLoader.playType = playType;
                gameLoader.playInning = dataLoader.startInning;

                // The first staff list's head coach goes to the away players and the second to the
                // home players. Head piece and glove UIDs go only to the side named by the field
                // type; the other side receives 0.
                Utility.OnActiveHeadCoach(myClubStaffTID, ref dataLoader.awayTeamData.players);
                Utility.OnActiveEquip(fieldType == FieldType.Away ? headPieceUID : 0, ref dataLoader.awayTeamData.players);
                Utility.OnActiveEquip(fieldType == FieldType.Away ? gloveUID : 0, ref dataLoader.awayTeamData.players);
                Utility.OnActiveHeadCoach(otherClubStaffTID, ref dataLoader.homeTeamData.players);
                Utility.OnActiveEquip(fieldType == FieldType.Away ? 0 : headPieceUID, ref dataLoader.homeTeamData.players);
                Utility.OnActiveEquip(fieldType == FieldType.Away ? 0 : gloveUID, ref dataLoader.homeTeamData.players);

                // Match data has to be applied before the game loader, whose play type and start
                // inning are set above. A failure returns Result(0, 1004).
                if (!dataLoader.ApplyMatchData(matchDataMgr)) return new Result(0, 1004);
                matchDataMgr.ApplyGameLoader(gameLoader);

                // These build checks log an error and call Debug.Break, which pauses the editor,
                // but they leave the result OK. Rank info and season player records are built only
                // when the match is not quick play.
                if (!Utility.BuildUserStreakRecords(matchDataMgr))
                {
                    UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                    UnityEngine.Debug.Break();
                }
                if (!matchDataMgr.isQuickPlay)
                {
                    if (!Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Away, 5) || !Utility.BuildPlayerRecRankInfo(matchDataMgr, FieldType.Home, 5))
                    {
                        UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                        UnityEngine.Debug.Break();
                    }
                    if (!Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Away) || !Utility.BuildSeasonPlayerRecords(matchDataMgr, FieldType.Home))
                    {
                        UnityEngine.Debug.LogError("!!!--ERROR--!!!");
                        UnityEngine.Debug.Break();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Adds table-driven stats to the given team's AI players at the schedule level; a null
        /// list is ignored. For a player with a lineup row, every attribute TID in the row is
        /// passed with the same StatUnit, and then all 21 detail stats of that unit become
        /// ATTRIBUTE add stats. If card data exists, a training row chosen by level and by
        /// pitcher-or-not sets trainingCount and 21 TRAINING add stats. Players without a lineup
        /// row get neither.
        /// </summary>
        private static void OnRead_A_SEASON_MATCH_AI_PLAYER(int teamTID, ref List<Match.xPlayerData> list)
        {
            if (list == null) return;
            int level = seasonMgr.scheduleMgr.level;
            for (int i = 0; i < list.Count; i++)
            {
                SeasonLineupData lineup = SeasonLineupTBL.GetLineup(level, teamTID, list[i].cardTID);
                if (lineup != null)
                {
                    StatUnit unit = null;
                    int index;
                    for (index = 0; index < lineup.attributeTIDs.Length; index++)
                    {
                        Utility.GetAttributeStat(lineup.attributeTIDs[index], ref unit);
                    }
                    for (index = 0; index < 21; index++)
                    {
                        list[i].SetAddStat(Match.EquipType.ATTRIBUTE, index, unit.Get((PlayerDetailStat)index));
                    }
                    PlayerData pdata = PlayerTBL.GetData(list[i].cardTID);
                    if (pdata != null)
                    {
                        bool isPitcher = Manage.Utility.IsPitcherPosition((PlayerPosition)pdata.mainposition);
                        SeasonPlayerTrainingData training = SeasonPlayerTrainingTBL.GetTraining(level, isPitcher);
                        if (training != null)
                        {
                            list[i].trainingCount = training.trainingCount;
                            for (int j = 0; j < 21; j++)
                            {
                                list[i].SetAddStat(Match.EquipType.TRAINING, j, training.addStats[j]);
                            }
                        }
                    }
                }
            }
        }
        #endregion 
    }
}
