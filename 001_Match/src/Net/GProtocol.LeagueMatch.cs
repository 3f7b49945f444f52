/*
 * Handles the league-mode protocol messages by a fixed pattern. Each OnSend_ method locks its
 * protocol type, shows the waiting UI and sends a packet. The matching OnRecv_ method unlocks the
 * same type, hides the UI and reads a Result. Only when that Result is OK does it read the rest of
 * the payload, strictly in wire order, into the shared leagueMgr. As replies succeed, the load
 * state moves from Failed to Record and then to Schedule. Match start and continue build a
 * Match.DataLoader and a Match.GameLoader from the reply and apply them to the schedule's match
 * data manager; match end reports the round's other matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Reads four sequential blocks: team records (byte count), roster players (UInt16 count),
        /// lineup entries (byte count) and an Int16-counted block that is only skipped. The reader
        /// is sequential, so every field is read even when its value is dropped; leaving out one
        /// read would shift every later field.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_INFO_TEAM(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM);

			// hide waiting ui
			WaitingUI.Active(false, null);

			// The load state is set to Failed before anything is parsed, so an error Result or an
			// early return for a missing team leaves it Failed. Only a complete read reaches the
			// Record state at the end.
			leagueMgr.OnLoadState(League.LoadState.Failed);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                LeagueSeason.ScheduleManager schedule = leagueMgr.scheduleMgr;
                LeagueSeason.TeamManager teams = leagueMgr.teamMgr;
                int userTeamTID = leagueMgr.userTeamTID;
                // The team list is rebuilt entirely from this reply, so later lookups by TID find
                // only the teams listed here.
                teams.Clear();

                byte teamCount = reader.ReadByte();
                for(int teamIdx = 0; teamIdx < teamCount; teamIdx++)
                {
                    // Each team record is 8 bytes: an Int32 TID, then single bytes for win rate,
                    // wins, draws and losses, in that order.
                    int teamTID = reader.ReadInt32();
                    byte winRate = reader.ReadByte();       // 안씀
                    byte winCount = reader.ReadByte();
                    byte drawCount = reader.ReadByte();
                    byte loseCount = reader.ReadByte();

                    // The second argument marks the user's team by comparing against
                    // leagueMgr.userTeamTID. An unbuildable TID aborts with code 1001, and teams
                    // built before it stay in the manager.
                    LeagueSeason.Team team = League.Utility.BuildKBOLeagueTeam(teamTID, teamTID == userTeamTID);
                    if(null == team)
                    {
                        return new Result(0, 1001);
                    }

                    // The wire order is win, draw, lose, but ApplyTeamRecord takes win, lose,
                    // draw. For example, bytes 10, 2, 5 (10 wins, 2 draws, 5 losses) become
                    // ApplyTeamRecord(10, 5, 2, 0). The game count is then derived from that rank
                    // info.
                    team.rankInfo.ApplyTeamRecord(winCount, loseCount, drawCount, 0);
                    team.SetGameCountFromRankInfo();

                    // The same three counts are also stored as the team's season total through an
                    // OtherRecord.
                    LeagueSeason.OtherRecord otherRecord = new LeagueSeason.OtherRecord();
                    otherRecord.winCount = winCount;
                    otherRecord.loseCount = loseCount;
                    otherRecord.drawCount = drawCount;
                    team.SetTotalSeasonResult(otherRecord);
                }

                // Each player entry is 10 bytes: team TID, card TID, condition and condition step.
                // An entry whose team is not found is consumed and ignored.
                ushort playerCount = reader.ReadUInt16();
                for(int playerIdx = 0; playerIdx < playerCount; playerIdx++)
                {
                    int teamTID = reader.ReadInt32();
                    int cardTID = reader.ReadInt32();
                    byte condition = reader.ReadByte();
                    byte conditionStep = reader.ReadByte();

                    LeagueSeason.Team team = teams.FindTeam(teamTID);
                    if(null != team)
                    {
                        // Every listed player is first built into storage; the lineup block that
                        // follows moves some of them into the lineup. That is why the roster loop
                        // has to run before the lineup loop.
                        PlayerBase player = team.teamRoster.BuildToStorage(cardTID, cardTID);
                        if(null != player)
                        {
                            // The server's condition and step are kept in LeagueInfo. The base
                            // condition then comes from the TID that LeaguePlayerinfoTBL gives for
                            // this card, and player is passed by ref so that call may replace it.
                            player.leagueInfo = new LeagueInfo(condition, conditionStep);
                            Manage.Utility.SetPlayerBaseCondition(ref player, LeaguePlayerinfoTBL.GetConditionTID(player.cardTID));
                        }
                    }
                }

                // Each lineup entry is 10 bytes: team TID, card TID, lineup index and a position
                // byte cast to PlayerPosition. Entries for unknown teams are skipped.
                byte lineupCount = reader.ReadByte();
                for(int lineupIdx = 0; lineupIdx < lineupCount; lineupIdx++)
                {
                    int teamTID = reader.ReadInt32();
                    int cardTID = reader.ReadInt32();
                    byte lineupIndex = reader.ReadByte();
                    byte posType = reader.ReadByte();

                    LeagueSeason.Team team = teams.FindTeam(teamTID);
                    if(null != team)
                    {
                        team.teamRoster.MoveStorageToLineup(cardTID, lineupIndex, (PlayerPosition)posType);
                    }

                }

                // 라인업에 없는 선수들 처리
                short prepareOutCount = reader.ReadInt16();
                // Each entry is 14 bytes (two bytes, two Int16 values, two Int32 values) and is
                // read only to advance the reader. A zero or negative count reads nothing.
                for(int prepareOutIdx = 0; prepareOutIdx < prepareOutCount; prepareOutIdx++)
                {
                    int teamIndex = reader.ReadByte();          // 사용안함
				    int prepareOutIndex = reader.ReadByte();    // 사용안함
				    short apply = reader.ReadInt16();           // 사용안함 (공격력, 투구력 보정치 - 시즌이벤트)
				    short defence = reader.ReadInt16();         // 사용안함 (공격력, 투구력 보정치 - 시즌이벤트)
				    int teamTID = reader.ReadInt32();           // 사용안함
				    int cardTID = reader.ReadInt32();           // 사용안함
                }

                // Season team records are initialised only after every team, roster and lineup
                // exists, and then the load state advances to Record.
                leagueMgr.scheduleMgr.InitSeasonTeamRecords();
                leagueMgr.OnLoadState(League.LoadState.Record);
            }
			
			return result;
        }

        /// <summary>
        /// Sends an empty request. The waiting UI shown here stays up until
        /// OnRecv_A_LEAGUE_INFO_RECORD hides it.
        /// </summary>
        public static Result OnSend_R_LEAGUE_INFO_RECORD()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        /// <summary>
        /// Reads team pitching totals, team batting totals, per-player pitcher records and
        /// per-player batter records. Team blocks hold an Int32 TID plus 18 Int32 values (76
        /// bytes). Player blocks hold an Int32 card TID plus 18 Int16 values (40 bytes). Lookups
        /// depend on the teams and rosters built by OnRecv_A_LEAGUE_INFO_TEAM.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_INFO_RECORD(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD);

			// hide waiting ui
			WaitingUI.Active(false, null);
            // As in the team-info reply, Failed is set first so that any early return keeps the
            // load chain stopped.
            leagueMgr.OnLoadState(League.LoadState.Failed);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                LeagueSeason.TeamManager teams = leagueMgr.teamMgr;

                byte numberOfTeamTotalRecords = reader.ReadByte();
                for (int teamIndex = 0; teamIndex < numberOfTeamTotalRecords; ++teamIndex)
                {
                    int teamTID = reader.ReadInt32();

                    // An unknown team returns 1001 and a team without totalRecord returns 1002.
                    // Either way, the later blocks of the reply are not read.
                    LeagueSeason.Team team = teams.FindTeam(teamTID);
                    if(null == team)
                    {
                        return new Result(0, 1001);
                    }

                    TeamTotalRecord team_total_reocrds = team.recordInfo.totalRecord;
                    if(null == team_total_reocrds)
                    {
                        return new Result(0, 1002);
                    }

                    // All 18 values are stored, with loop index i written as PitcherRecord.Type i.
                    for(int index = 0; index < 18; index++)
                    {
                        int pitcherRecord = reader.ReadInt32();
                        if(index < 18)
                        {
                            team_total_reocrds.pitcherRecords.SetRecord((PitcherRecord.Type)index, pitcherRecord);
                        }
                    }
                }

                byte numberOfTeamBatterRecords = reader.ReadByte();
                for (int teamIndex = 0; teamIndex < numberOfTeamBatterRecords; ++teamIndex)
                {
                    int teamTID = reader.ReadInt32();

                    LeagueSeason.Team team = teams.FindTeam(teamTID);
                    if(null == team)
                    {
                        return new Result(0, 1003);
                    }

                    TeamTotalRecord team_total_reocrds = team.recordInfo.totalRecord;
                    if(null == team_total_reocrds)
                    {
                        return new Result(0, 1004);
                    }

                    // The batting block also carries 18 Int32 values, but only indices 0 to 14 are
                    // stored as BatterRecord.Type. Indices 15 to 17 are read and dropped so that
                    // the next team's TID is read from the right place.
                    for(int index = 0; index < 18; index++)
                    {
                        int batterRecord = reader.ReadInt32();
                        if(index < 15)
                        {
                            team_total_reocrds.batterRecords.SetRecord((BatterRecord.Type)index, batterRecord);
                        }
                    }
                }

                byte numberOfPitcherRecords = reader.ReadByte();
                for (int pitcherCount = 0; pitcherCount < numberOfPitcherRecords; ++pitcherCount)
                {
                    int cardTID = reader.ReadInt32();

                    LeagueSeason.Team my_team = null;
                    // FindPlayerInTeam returns the player and, through out, the team holding it. A
                    // missing team gives 1005 and a missing player gives 1006.
                    PlayerBase player = leagueMgr.teamMgr.FindPlayerInTeam(cardTID, out my_team);
                    if(null == my_team)
                    {
                        return new Result(0, 1005);
                    }
                    if(null == player)
                    {
                        return new Result(0, 1006);
                    }

                    // The record is keyed by the player's card UID, card TID and owning team, and
                    // the main position is passed as an int.
                    PitcherRecord record = new PitcherRecord(player.cardUID, player.cardTID, my_team.teamTID);
                    record.SetBaseInfo((int)player.mainPosition);

                    for(int index = 0; index < 18; index++)
                    {
                        // Player values are Int16 on the wire, unlike the Int32 team totals, and
                        // are widened to int before storing.
                        int pitcherRecord = reader.ReadInt16();
                        if(index < 18)
                        {
                            record.SetRecord((PitcherRecord.Type)index, pitcherRecord);
                        }
                    }

                    my_team.recordInfo.InsertPitcherRecord(record, true);
                }

                byte numberOfBatterRecords = reader.ReadByte();
                for(int batterCount = 0; batterCount < numberOfBatterRecords; ++batterCount)
                {
                    int cardTID = reader.ReadInt32();

                    LeagueSeason.Team my_team2 = null;
                    PlayerBase player = leagueMgr.teamMgr.FindPlayerInTeam(cardTID, out my_team2);
                    if(null == my_team2)
                    {
                        return new Result(0, 1007);
                    }
                    if(null == player)
                    {
                        return new Result(0, 1008);
                    }

                    BatterRecord record = new BatterRecord(player.cardUID, player.cardTID, my_team2.teamTID);
                    record.SetBaseInfo((int)player.mainPosition);

                    for(int index = 0; index < 18; index++)
                    {
                        // Same layout as the pitcher values: 18 Int16 values, with only the first
                        // 15 kept as BatterRecord.Type.
                        int batterRecord = reader.ReadInt16();
                        if(index < 15)
                        {
                            record.SetRecord((BatterRecord.Type)index, batterRecord);
                        }
                    }

                    my_team2.recordInfo.InsertBatterRecord(record, true);
                }

                // The Schedule state is reached only when all four blocks have parsed without an
                // early return.
                leagueMgr.OnLoadState(League.LoadState.Schedule);
            }
			
			return result;
        }

        /// <summary>
        /// Writes the league type, level and user team TID. Then come a team-count byte and each
        /// team TID, a lineup count and lineup entries, and a storage count and storage entries.
        /// Every count is cast to byte, so totals above 255 are written modulo 256; 300 lineup
        /// players, for example, would be written as 44.
        /// </summary>
        public static Result OnSend_R_LEAGUE_START(byte leagueType, byte level, int userTeamTID, LeagueSeason.TeamManager teamMgr)
        {
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_START);

            // show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize((byte)leagueType);
            writer.Serialize((byte)level);          // 사용안함
            writer.Serialize(userTeamTID);

            int numberOfLineupPlayers = 0;
            int numberOfStoragePlayers = 0;
            // Rosters are gathered per team in a first pass because each count byte must precede
            // its entries on the wire. Dictionary.Add throws if two teams share a TID.
            Dictionary<int, List<PlayerBase>> lineupPlayers = new Dictionary<int, List<PlayerBase>>();
            Dictionary<int, List<PlayerBase>> storagePlayers = new Dictionary<int, List<PlayerBase>>();
            //--------------------------------------
            int numberOfTeams = teamMgr.teamCount;
            writer.Serialize((byte)numberOfTeams);
            for(int i = 0; i < numberOfTeams; i++)
            {
                LeagueSeason.Team team = teamMgr.GetTeamByIndex(i);
                // A null team at any index stops the send and returns Failed.
                if(null == team)
                {
                    return Result.Failed;
                }

                int teamTID = team.teamTID;
                List<PlayerBase> players_for_lineup = team.teamRoster.GetPlayers(RosterType.Lineup);
                List<PlayerBase> players_for_storage = team.teamRoster.GetPlayers(RosterType.Storage);

                // A null roster list adds nothing to the counts or dictionaries, but the team's
                // TID is still written below.
                if(null != players_for_lineup)
                {
                    numberOfLineupPlayers += players_for_lineup.Count;
                    lineupPlayers.Add(teamTID, players_for_lineup);
                }
                
                if(null != players_for_storage)
                {
                    numberOfStoragePlayers += players_for_storage.Count;
                    storagePlayers.Add(teamTID, players_for_storage);
                }

                writer.Serialize(teamTID);
            }

            // linueup
            writer.Serialize((byte)numberOfLineupPlayers);
            int totalPlayerCount = 0;
            foreach(var teamData in lineupPlayers)
            {
                foreach(var item in teamData.Value)
                {
                    totalPlayerCount++;

                    // Each lineup entry is the team TID, the card TID, the slot index as a byte
                    // and the position as a byte.
                    writer.Serialize(teamData.Key);
                    writer.Serialize(item.cardTID);
                    writer.Serialize((byte)item.slotIndex);
                    writer.Serialize((byte)item.position);
                }
            }

            // storage
            writer.Serialize((byte)numberOfStoragePlayers);
            totalPlayerCount = 0;
            foreach(var teamData in storagePlayers)
            {
                foreach(var item in teamData.Value)
                {
                    totalPlayerCount++;

                    // Storage entries carry only the team TID and card TID, with no slot or
                    // position.
                    writer.Serialize(teamData.Key);
                    writer.Serialize(item.cardTID);
                }
            }

			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        /// <summary>
        /// The reply has no body beyond the Result.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_START(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_START);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                // On success, the LeagueStart setting is saved as true, the league is marked as
                // just created, and the load state is set to BaseInfo.
                GameSetting.UpdateSetting(SettingType.LeagueStart, true);

                leagueMgr.OnCreateState(League.CreateState.NowCreate);
                leagueMgr.OnLoadState(League.LoadState.BaseInfo);
			}
			
			return result;
        }

        public static Result OnSend_R_LEAGUE_DESTROY()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_DESTROY);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_DESTROY, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        /// <summary>
        /// On success, the league manager is cleaned up before its create state is set to
        /// NotCreate.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_DESTROY(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_DESTROY);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                leagueMgr.CleanUp();
                leagueMgr.OnCreateState(League.CreateState.NotCreate);
			}
			
			return result;
        }

        /// <summary>
        /// Sends an empty request. The reply handler below only unlocks and hides the waiting UI.
        /// </summary>
        public static Result OnSend_R_LEAGUE_LINEUP_SWAP()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        /// <summary>
        /// Nothing is read after the Result, and no local state changes on either outcome.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_LINEUP_SWAP(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_LINEUP_SWAP);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{

			}
			
			return result;
        }

        /// <summary>
        /// Sends an empty request. Its reply, like the lineup swap reply, changes no local state.
        /// </summary>
        public static Result OnSend_R_LEAGUE_POSITION_SWAP()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_POSITION_SWAP(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSITION_SWAP);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{

			}
			
			return result;
        }

        /// <summary>
        /// Sends an empty history request. The reply handler reads only the Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_HISTORY()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HISTORY);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HISTORY, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_HISTORY(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HISTORY);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{

			}
			
			return result;
        }

        /// <summary>
        /// Sends an empty break-time request, paired with a reply handler that reads only the
        /// Result.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_BREAK_TIME()
        {
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME);

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_MATCH_BREAK_TIME(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_BREAK_TIME);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{

			}
			
			return result;
        }

        /// <summary>
        /// Unlike the earlier senders, this one returns Result.Locked, without showing the waiting
        /// UI, when Packet.Lock returns false. The body is a play type byte, a uniform TID and an
        /// item UID (both Int32).
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_START(byte playType, int uniformTID, int itemUID)
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_START) == false)
            {
                return Result.Locked;
            }

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize(playType);
            writer.Serialize(uniformTID);
            writer.Serialize(itemUID);   

			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;

        }

        /// <summary>
        /// The reply header is the play type, field type, weather, time, temperature, uniform TID,
        /// item UID, item count, away and home TIDs, and away and home starter bytes. After it come
        /// the away player list and then the home player list.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_START(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_START);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                LeagueSeason.ScheduleManager schedule = leagueMgr.scheduleMgr;
                LeagueSeason.TeamManager teams = leagueMgr.teamMgr;
                Match.DataManager match_data_mgr = schedule.matchDataMgr;
                Match.DataLoader match_data_loader = new Match.DataLoader();
                Match.GameLoader match_game_loader = new Match.GameLoader();

                // 경기 진행 타입
                byte playTypeByte = reader.ReadByte();
                // The play type byte is mapped to Match.PlayType through LeagueManager.
                Match.PlayType playType = LeagueManager.ConvertByteToPlayType(playTypeByte);

                // 홈/원정 팀 정보
                FieldType fieldType = (FieldType)reader.ReadByte();

                // 경기장 정보
                int weatherTID = reader.ReadInt32();                            // 경기장 날씨 TID
                int timeTID = reader.ReadInt32();                               // 시간대 TID
                byte temperature = reader.ReadByte();                           // 기온

                // 특수유니폼 사용시 정보
				int userTeamUniformTID = reader.ReadInt32();                    // TeamListTBL - team_uniform
				int itemUID = reader.ReadInt32();                               // 사용한 아이템 UID
				int itemCount = reader.ReadInt32();                             // 사용후 아이템 갯수.

                int awayTeamTID = reader.ReadInt32();
                int homeTeamTID = reader.ReadInt32();
				int awayStarterIDx = reader.ReadByte();                         // 원정팀 선발투수 정보
				int homeStarterIDx = reader.ReadByte();                         // 홈팀 선발투수 정보

                // 특수유니폼 사용여부 검사
                if(0 < itemUID)
                {
                    // A positive item UID means an item was used. One is consumed locally, and the
                    // remaining count must equal the server's itemCount, otherwise 1002 is
                    // returned. A zero or negative UID skips this check.
                    ItemBase item = itemMgr.UseItem(itemUID, 1);
                    if(null == item)
                    {
                        return new Result(0, 1001);
                    }

                    if(item.itemCount != itemCount)
                    {
                        return new Result(0, 1002);
                    }
                }

                // At the start of a match, the same play type is passed as both the begin and the
                // current type.
                schedule.ApplyPlayType(playType, playType, Match.PlayStyle.All);

                match_data_loader.gameNo = schedule.GetMatchNo();
                match_data_loader.weatherTID = weatherTID;
                match_data_loader.timeTID = timeTID;
                match_data_loader.temperature = temperature;
                match_data_loader.playStyle = schedule.playStyle;
                match_data_loader.passInning = schedule.passInning;
                // The stadium is derived from the home team TID, whereas the continue reply reads
                // it from the packet.
                match_data_loader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTeamTID);
                match_data_loader.isWithDH = true;        // 리그전에서만 사용
                match_data_loader.isAllStar = false;      // 리그전에서만 사용

                // The inning range comes from PlayTypeSettingTBL for the schedule's play inning.
                // When no row exists, it falls back to innings 1 to 12.
                PlayTypeSettingData play_type_data = PlayTypeSettingTBL.GetData(schedule.playInning);
                match_data_loader.startInning = (null != play_type_data) ? play_type_data.startInning : 1;
                match_data_loader.endInning = (null != play_type_data) ? play_type_data.endInning : 12;

                // The side whose FieldType matches the reply is flagged as the user team. The
                // server's uniform TID is applied only to that side in OnRead_LEAGUE_MATCH_TEAM.
                if(false == OnRead_LEAGUE_MATCH_TEAM(ref match_data_loader.awayTeamData, awayTeamTID, awayStarterIDx, fieldType == FieldType.Away, userTeamUniformTID))
                {
                    return new Result(0, 1001);
                }
                if(false == OnRead_LEAGUE_MATCH_TEAM(ref match_data_loader.homeTeamData, homeTeamTID, homeStarterIDx, fieldType == FieldType.Home, userTeamUniformTID))
                {
                    return new Result(0, 1002);
                }

                // The player lists follow the fixed header, away first and then home, matching the
                // server's write order.
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out match_data_loader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out match_data_loader.homeTeamData.players);

                //===========================================================================================

                match_game_loader.playTypeBegin = playType;
                match_game_loader.playType = playType;
                // A fresh match always begins at the configured start inning, so the game loader
                // takes startInning.
                match_game_loader.playInning = match_data_loader.startInning;

                // Match data goes into the manager first, and then the game loader is applied. If
                // applying the data fails, the handler returns 1004.
                if(false == match_data_loader.ApplyMatchData(match_data_mgr))
                {
                    return new Result(0, 1004);
                }

                match_data_mgr.ApplyGameLoader(match_game_loader);

                // 시작할때만 - 투수는 list로 배치
                if(false == League.Utility.BuildUserStreakRecords(match_data_mgr))
                {
                    // A failed streak build logs an error and calls Debug.Break, which pauses the
                    // Unity editor. Execution then continues, and the reply's result is still
                    // returned.
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                // Quick play skips building player records. Because of the short-circuit ||, a
                // failure on the away side means the home side is never built.
                if(false == match_data_mgr.isQuickPlay)
                {
                    //=======================================================================================
                    ////< 리그전 투수와 타자 기록 전처리 
				    if(!League.Utility.BuildLeaguePlayerRecords(match_data_mgr, FieldType.Away) || !League.Utility.BuildLeaguePlayerRecords(match_data_mgr, FieldType.Home))
                    {
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                }
            }

			return result;
        }

        /// <summary>
        /// Like match start, this returns Result.Locked without showing the waiting UI when the
        /// lock fails. The request body is empty.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_CONTINUE()
        {
            if(Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE) == false)
            {
                return Result.Locked;
            }

			// show waiting ui
			WaitingUI.Active(true, null);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
			if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }

        /// <summary>
        /// Rebuilds an in-progress or finished match. The fixed header is followed by variable
        /// blocks in this exact order: inning scores, change lists, pitcher records, batter
        /// records, streak records for the user side, three runners, win/lose/save pitcher IDs,
        /// play pattern and game situation. Each block is away first where both sides appear.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_CONTINUE(PacketRead reader)
        {
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_CONTINUE);

			// hide waiting ui
			WaitingUI.Active(false, null);

			Result result = new Result(reader);
			if(true == result.isOK)
			{
                LeagueSeason.ScheduleManager schedule = leagueMgr.scheduleMgr;
                LeagueSeason.TeamManager teams = leagueMgr.teamMgr;

                Match.DataManager match_data_mgr = schedule.matchDataMgr;
                Match.GameLoader match_game_loader = new Match.GameLoader();
                Match.DataLoader match_data_loader = new Match.DataLoader();

                // 이미 끝난경기
                bool isEndGame = (0 < reader.ReadByte())? true : false;
                
                // 경기 진행 타입
                Match.PlayType playTypeBegin = LeagueManager.ConvertByteToPlayType(reader.ReadByte());
                // Two play types are read: the one the match began with and the current one. Both
                // go to ApplyPlayType and to the game loader.
                Match.PlayType playType = LeagueManager.ConvertByteToPlayType(reader.ReadByte());

                // 경기장 정보
                int stadiumTID = reader.ReadInt32();                            // 구장TID
                int weatherTID = reader.ReadInt32();                            // 날씨TID
                int timeTID = reader.ReadInt32();
                byte temperature = reader.ReadByte();                           // 기온

                // The field type decides which side is flagged as the user team, and through that,
                // which streak block is read later.
                FieldType fieldType = (FieldType)reader.ReadByte();             // 홈/원정 팀 정보
                int awayTeamTID = reader.ReadInt32();
                int homeTeamTID = reader.ReadInt32();
                
                // 진행 정보 (이닝, 커멘드, 점수 등) 
                int awayPitchCount = reader.ReadInt32();                        // 투구 개수
                int homePitchCount = reader.ReadInt32();                        // 투구 개수

                // Starter indexes are single bytes, read after the pitch counts.
                int awayStarterIDx = reader.ReadByte();                         // 원정팀 선발투수 정보
				int homeStarterIDx = reader.ReadByte();                         // 홈팀 선발투수 정보

                int awayBatterIndex = reader.ReadByte();                        // 마지막 타순 (0~8)
                int homeBatterIndex = reader.ReadByte();                        // 마지막 타순 (0~8)

                int awayHoldCondition = reader.ReadByte();                      // 원정 팀 진행 커맨드
                int homeHoldCondition = reader.ReadByte();                      // 홈 팀 진행 커맨드

                Match.InningType inningType = (Match.InningType)reader.ReadByte();
                int playInning = reader.ReadByte();                             // 진행 이닝
                int outCount = reader.ReadByte();                               // 진행 아웃카운트 (0~2)
                int strikeCount = reader.ReadByte();                            // 진행 스트라익 (0~2)
                int ballCount = reader.ReadByte();                              // 진행 볼 (0~3)

				//===========================================================================================================

                GameData.OnMatchMode(Match.GameMode.League, Match.GameSubMode.None);

                // Unlike match start, resuming uses the stored begin type and current type
                // separately.
                schedule.ApplyPlayType(playTypeBegin, playType, Match.PlayStyle.All);

                match_data_loader.gameNo = schedule.GetMatchNo();
                match_data_loader.weatherTID = weatherTID;
                match_data_loader.timeTID = timeTID;                
                match_data_loader.temperature = temperature;
                match_data_loader.playStyle = schedule.playStyle;
                match_data_loader.passInning = schedule.passInning;
                // The stadium TID is taken directly from the packet.
                match_data_loader.stadiumTID = stadiumTID;
                match_data_loader.isWithDH = true;        // 리그전에서만 사용
                // isAllStar carries the already-finished flag read at the top of this reply.
                match_data_loader.isAllStar = isEndGame;  // 리그전만 경기 종료 후로

				PlayTypeSettingData play_type_data = PlayTypeSettingTBL.GetData(schedule.playInning);
                match_data_loader.startInning = (null != play_type_data)? play_type_data.startInning : 1;
                match_data_loader.endInning = (null != play_type_data)? play_type_data.endInning : 12;

                // Passing -1 as the uniform makes OnRead_LEAGUE_MATCH_TEAM fall back to the
                // TeamListTBL uniform for both teams, because any value of zero or less triggers
                // the table lookup.
                if(false == OnRead_LEAGUE_MATCH_TEAM(ref match_data_loader.awayTeamData, awayTeamTID, awayStarterIDx, fieldType == FieldType.Away, -1))
                {
                    return new Result(0, 1001);
                }

                if(false == OnRead_LEAGUE_MATCH_TEAM(ref match_data_loader.homeTeamData, homeTeamTID, homeStarterIDx, fieldType == FieldType.Home, -1))
                {
                    return new Result(0, 1002);
                }

                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out match_data_loader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out match_data_loader.homeTeamData.players);

                //===========================================================================================================

                match_game_loader.playTypeBegin = playTypeBegin;
                match_game_loader.playType = playType;
                match_game_loader.playInningType = inningType;
                match_game_loader.playInning = playInning;
                match_game_loader.awayTeamInfo.holdCondition = awayHoldCondition;
                match_game_loader.homeTeamInfo.holdCondition = homeHoldCondition;
                match_game_loader.awayTeamInfo.pitchCount = awayPitchCount;
                match_game_loader.homeTeamInfo.pitchCount = homePitchCount;
                match_game_loader.awayTeamInfo.batterIndex = awayBatterIndex;
                match_game_loader.homeTeamInfo.batterIndex = homeBatterIndex;
                match_game_loader.outCount = outCount;
                match_game_loader.strikeCount = strikeCount;
                match_game_loader.ballCount = ballCount;
                // isContinue marks the loader as resuming a match rather than starting one at
                // startInning.
                match_game_loader.isContinue = true;

                // The inning-score block comes first among the variable blocks. Its Top/Bottom
                // type splits the scores into away and home lists.
                OnRead_LEAGUE_INNING_SCORE(reader, ref match_game_loader);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out match_game_loader.awayTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out match_game_loader.homeTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out match_game_loader.awayTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out match_game_loader.homeTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out match_game_loader.awayTeamInfo.batterRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out match_game_loader.homeTeamInfo.batterRecords);

                // A streak block is present only for the side flagged as the user team. If the
                // field type is neither Away nor Home, no streak block is read.
                if(match_data_loader.awayTeamData.isUserTeam)
                {
                    OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out match_game_loader.awayTeamInfo.streakRecords);
                }
                if(match_data_loader.homeTeamData.isUserTeam)
                {
                    OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out match_game_loader.homeTeamInfo.streakRecords);
                }

                // Three runner records follow, for first, second and third base, each 8 bytes.
                OnRead_LEAGUE_MATCH_RUNNER(reader, out match_game_loader.runner_01base);
                OnRead_LEAGUE_MATCH_RUNNER(reader, out match_game_loader.runner_02base);
                OnRead_LEAGUE_MATCH_RUNNER(reader, out match_game_loader.runner_03base);

                // The win, lose and save pitcher IDs are each read as Int32.
                match_game_loader.winPitcherID = reader.ReadInt32();                                    // (byte 문제 수정해줌. - WINCLAUSE 와 상관관계 알수 없음) // 최종스코어에서 앞서고 있는 상황에서 아웃카운트를 잡으면 이사람이 승리투수
                match_game_loader.losePitcherID = reader.ReadInt32();                                   // (byte 문제 수정해줌. - WINCLAUSE 와 상관관계 알수 없음) // 최종스코어에서 승리투수가 될수 없으면 이사람이 패전투수
                match_game_loader.savePitcherID = reader.ReadInt32();                                   // (byte 문제 수정해줌. - WINCLAUSE 와 상관관계 알수 없음) // 이사람이 세이브 투수

                OnRead_A_MATCH_PLAYPATTERN(reader, ref match_game_loader.userPlayPattern);              // user team ? 유저팀이 정한 전보 : npc 가 정한 전보
                OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out match_game_loader.gameSituation);      // 최종결과 

                // The data loader is applied before the game loader, as at match start, and a
                // failure returns 1004.
                if(false == match_data_loader.ApplyMatchData(match_data_mgr))
                {
                    return new Result(0, 1004);
                }

                match_data_mgr.ApplyGameLoader(match_game_loader);

                // A finished match outside schedule quick play copies both player lists into the
                // game loader and applies the result. On success, it marks the schedule Finish and
                // returns code 1005 in place of the reply's result. If ApplyMatchResult fails, the
                // reply's result is returned and no record preparation runs.
                if(true == match_game_loader.IsGameEnd() && false == schedule.isQuickPlay)
                {
                    // Each side gets a new list with capacity equal to the count, filled element
                    // by element from the data loader's list.
                    match_game_loader.homeTeamInfo.players = new List<Match.xPlayerData>(match_data_loader.homeTeamData.players.Count);
                    foreach(var item in match_data_loader.homeTeamData.players)
                    {
                        match_game_loader.homeTeamInfo.players.Add(item);
                    }

                    match_game_loader.awayTeamInfo.players = new List<Match.xPlayerData>(match_data_loader.awayTeamData.players.Count);
                    foreach(var item in match_data_loader.awayTeamData.players)
                    {
                        match_game_loader.awayTeamInfo.players.Add(item);
                    }

                    if(true == match_game_loader.ApplyMatchResult(match_data_mgr))
                    {
                        schedule.OnMatchState(LeagueSeason.MatchState.Finish);
                        return new Result(0, 1005);
                    }
                }
                else
                {
                    // This branch tests the match data manager's isQuickPlay, while the branch
                    // above tests the schedule's.
                    if(false == match_data_mgr.isQuickPlay)
                    {
                        //=======================================================================================
                        ////< 리그전 투수와 타자 기록 전처리 
				        if(!League.Utility.BuildLeaguePlayerRecords(match_data_mgr, FieldType.Away) || !League.Utility.BuildLeaguePlayerRecords(match_data_mgr, FieldType.Home))
                        {
                            Debug.LogError("!!!--ERROR--!!!");
                            Debug.Break();
                        }

                    }
                }
            }
			
			return result;
        }

        //===========================================================================================

        private static bool OnRead_LEAGUE_MATCH_TEAM(ref Match.xTeamLoadData teamData, int teamTID, int starterIDx, bool bUserTeam, int uniformTID)
        {
            // Fills the team load data from local league state and reads nothing from the packet.
            // It returns false only when the TID is not in the team manager, and it allocates
            // teamData through ref when it is null.
            LeagueSeason.Team team = leagueMgr.teamMgr.FindTeam(teamTID);
            if(null == team)
            {
                return false;
            }

            if(null == teamData)
            {
                teamData = new Match.xTeamLoadData();
            }

            // The user's team gets the account ID. Any other team uses its own team TID as the
            // user ID.
            teamData.userID = (false == bUserTeam)? (int)teamTID : userInfo.accountID;
            teamData.teamTID = teamTID;
            teamData.teamName = Manage.Utility.GetTeamNameFromTeamTID(teamTID, false, false);  // 이름 가져와
            teamData.isUserTeam = bUserTeam;
            teamData.countryCode = 0;
            teamData.starter = starterIDx;

			// 유니폼 처리 {
			int userUniformTID = (false == bUserTeam)? 0 : uniformTID;
		    if(userUniformTID <= 0)
			{
                TeamListData info = TeamListTBL.GetData(teamTID);
                if(null != info)
                {
				    userUniformTID = info.teamUniform;
                }
			}
			teamData.teamUniformTID = userUniformTID;
			// 유니폼 처리 }

            return true;
        }

        /// <summary>
        /// The Int16 count is followed by 4-byte entries: inning byte, type byte and Int16 score.
        /// Top scores go to away and Bottom scores to home. Entries of any other type are read and
        /// dropped.
        /// </summary>
        private static void OnRead_LEAGUE_INNING_SCORE(PacketRead reader, ref Match.GameLoader gLoader)
        {
            int inningCount = reader.ReadInt16();
            for(int inningIdx = 0; inningIdx < inningCount; inningIdx++)
            {
                int inning = reader.ReadByte();
                Match.InningType type = (Match.InningType)reader.ReadByte();
                short score = reader.ReadInt16();

                switch(type)
                {
                case Match.InningType.Top:
                    gLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
                    break;

                case Match.InningType.Bottom:
                    gLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(inning, score));
                    break;
                }
            }
        }

        /// <summary>
        /// Each runner is two Int32 values, the runner TID and the runner's team TID, read in that
        /// order.
        /// </summary>
        private static void OnRead_LEAGUE_MATCH_RUNNER(PacketRead reader, out Match.xRunnerData data)
        {
            int runnerTID;
            int runnerTeamTID;
            runnerTID = reader.ReadInt32();
            runnerTeamTID = reader.ReadInt32();
            data = new Match.xRunnerData(runnerTID, runnerTeamTID);
        }

        /// <summary>
        /// The league in-game messages below pass the league protocol types to the shared in-game
        /// send and read handlers, so locking and parsing follow those handlers.
        /// </summary>
        public static Result OnSend_R_LEAGUE_INGAME_PLAYER_CHANGE(FieldType fieldType, List<Match.ChangeData> listData)
        {
            return OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_PLAYER_CHANGE, fieldType, listData);
        }

        public static Result OnRecv_A_LEAGUE_INGAME_PLAYER_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_PLAYER_CHANGE, reader);
        }

        public static Result OnSend_R_LEAGUE_INGAME_INNING_CHANGE()
        {
            return OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_INNING_CHANGE);
        }

        public static Result OnRecv_A_LEAGUE_INGAME_INNING_CHANGE(PacketRead reader)
        {
            return OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE.R_LEAGUE_INGAME_INNING_CHANGE, reader);
        }

        public static Result OnSend_N_LEAGUE_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_LEAGUE_INGAME_TURNEND);
        }

        public static Result OnSend_N_LEAGUE_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_LEAGUE_INGAME_HOLDCONDITION, fieldType);
        }

        public static Result OnSend_N_LEAGUE_INGAME_SKIPPED()
        {
            // The skipped notice uses the highlight-specific league protocol type.
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_LEAGUE_HIGHLIGHT_INGAME_SKIPPED);
        }

        public static Result OnSend_N_LEAGUE_INGAME_PLAYTYPE_CHANGE(Match.PlayType playType)
        {
            // The play type is converted to its byte form through LeagueManager before being sent.
            return OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE.N_LEAGUE_INGAME_PLAYTYPE_CHANGE, LeagueManager.ConvertPlayTypeToByte(playType));
        }

        /// <summary>
        /// Requires a pennant race with a playing match whose round has ended. Otherwise it logs an
        /// error and returns 1001 before taking the lock or showing the waiting UI.
        /// </summary>
        public static Result OnSend_R_LEAGUE_MATCH_END()
        {
            LeagueSeason.ScheduleManager schedule = leagueMgr.scheduleMgr;
            if(null == schedule.pennantRace || null == schedule.pennantRace.matchPlaying || false == schedule.pennantRace.matchPlaying.IsRoundEnd())
            {
                Debug.LogError("!!!--ERROR--!!!");
                return new Result(0, 1001);
            }

            if(Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_MATCH_END) == false)
            {
                return Result.Locked;
            }

			// show waiting ui
			WaitingUI.Active(true, null);

			// This packet is built through NetworkManager.Inst with AES encryption, while the
			// other league requests use netMgr with no encryption.
			PacketWriter writer = NetworkManager.Inst.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_END, PACKET_ENCRYPT_TYPE.pET_AES);
			
            LeagueSeason.MatchPlaying playing = schedule.pennantRace.matchPlaying;
            int mvpCardTID = 0;
            // An MVP card TID is sent only when the round's MVP belongs to the user team.
            // Otherwise 0 is written.
            if(null != playing.mvpRecord && playing.mvpRecord.teamTID == schedule.userTeamTID)
            {
                mvpCardTID = playing.mvpRecord.cardTID;
            }
            writer.Serialize(mvpCardTID);

            int userTeamTID = leagueMgr.userTeamTID;
            // The count assumes exactly one round match involves the user team, which the loop
            // skips. For example, five round matches give a count of 4, followed by four entries.
            writer.Serialize((byte)(playing.roundMatches.Count - 1));
            foreach(LeagueSeason.MatchPlay match in playing.roundMatches)
            {
                // An invalid result logs an error and stops writing further entries, and the
                // packet is still sent below.
                if(false == match.matchResult.isValid)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    break;
                }

                if(match.matchInfo.awayTeamID == userTeamTID || match.matchInfo.homeTeamID == userTeamTID)
                {
                    continue;
                }

                writer.Serialize(match.matchInfo.awayTeamID);
                writer.Serialize(match.matchInfo.homeTeamID);
                // Scores are cast to UInt16, followed by the two starter TIDs.
                writer.Serialize((ushort)match.matchResult.awayScore);
                writer.Serialize((ushort)match.matchResult.homeScore);
                writer.Serialize(match.matchResult.awayStarterTID);
                writer.Serialize(match.matchResult.homeStarterTID);
            }

            if(false == writer.SendPacketEx(false))
			{
				return Result.Failed;
			}

			return Result.OK;
        }
    }
}
