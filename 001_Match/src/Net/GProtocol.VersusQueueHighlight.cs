/*
 * Handles the client side of the club versus mode's request and reply packets: season records,
 * queue join, cancel and extend, highlight match start and resume, and in-game substitutions. Each
 * OnSend method takes a per-protocol lock with Packet.Lock, shows the waiting UI, writes its
 * fields and sends. The matching OnRecv method releases that lock and hides the UI before it
 * parses the Result, so a failed reply still clears both. Reply handlers read the packet strictly
 * in wire order and write into shared state under myClubMgr.versus: the record lists, matchDataMgr
 * and highlight.matchInfo. The two highlight handlers fill a fresh Match.DataLoader and
 * Match.GameLoader, then apply them to matchDataMgr before building the VersusMatchInfo that the
 * rest of the mode reads.
 */
using System;
using System.Collections.Generic;
using Match;
using MyClub;
using PacketType;
using UnityEngine;

// MyClub : Versus
namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Reads the all-time and per-season records for one versus type, plus each player's total
        /// record. The totals are written into the action or highlight VersusInfo, chosen by the
        /// first byte of the payload. versusType stays 0 when the result is not OK.
        /// </summary>
        static public Result OnRecv_A_VERSUS_RECORD_TOTAL(PacketRead reader, out byte versusType)
        {
            // The unlock and UI hide happen before the Result is read, so an error reply still
            // releases the request lock.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL);
            WaitingUI.Active(false);

            // An out parameter must be assigned on every path, so it gets 0 before the result
            // check; callers only see the wire value on success.
            versusType = (byte)0;

            Result result = new Result(reader);
            if (result.isOK)
            {
                versusType = reader.ReadByte();

                // 타입별로 매칭을 구분한다.
                MyClub.VersusInfo myList = (versusType != (byte)MyClub.VersusType.Action) ?
                    myClubMgr.versus.highlight : (MyClub.VersusInfo)myClubMgr.versus.action;

                // This buffer is reused for every pitcher and batter entry below, because each
                // entry carries exactly 18 values. Each entry's values are read here before its
                // card lookup.
                int[] recordValues = new int[18];
                // Every per-player record below is made against the club's current team TID,
                // whatever team the player came from.
                int searchTID = myClubMgr.teamTID;

                // Both collections are cleared before refilling, so a repeated reply replaces the
                // old records instead of appending to them.
                myList.record.teamTotalRecords.Clear();
                myList.record.teamTotalAllRecords.Clear();
                // All-time block layout: win, draw, lose, max streak as Int32, then 18 pitcher
                // values and 18 batter values. That makes 40 Int32 reads in all.
                myList.record.teamTotalAllRecords.win = reader.ReadInt32();
                myList.record.teamTotalAllRecords.draw = reader.ReadInt32();
                myList.record.teamTotalAllRecords.lose = reader.ReadInt32();
                myList.record.teamTotalAllRecords.maxSuccessive = reader.ReadInt32();
                myList.record.teamTotalAllRecords.pitcherRec = new PitcherRecord(0, 0, 0);
                // The loop index is cast straight to the record type enum, so wire order must
                // match the enum order 0 through 17.
                for (int i = 0; i < 18; i++)
                {
                    myList.record.teamTotalAllRecords.pitcherRec.SetRecord((PitcherRecord.Type)i, reader.ReadInt32());
                }
                myList.record.teamTotalAllRecords.batterRec = new BatterRecord(0, 0, 0);
                for (int i = 0; i < 18; i++)
                {
                    myList.record.teamTotalAllRecords.batterRec.SetRecord((BatterRecord.Type)i, reader.ReadInt32());
                }

                // The season count is one byte, so 0 to 255 seasons; with 0 the season list simply
                // stays empty after the clear above.
                byte nSeasonCount = reader.ReadByte();

                for (int i = 0; i < nSeasonCount; i++)
                {
                    // Each season block has the same shape as the all-time block, with a leading
                    // season index: five Int32 values, then 18 pitcher and 18 batter values.
                    MyClub.VersusSeasonRecord set = new MyClub.VersusSeasonRecord();
                    set.seasonIdx = reader.ReadInt32();
                    set.win = reader.ReadInt32();
                    set.draw = reader.ReadInt32();
                    set.lose = reader.ReadInt32();
                    set.maxSuccessive = reader.ReadInt32();
                    set.pitcherRec = new PitcherRecord(0, 0, 0);
                    for (int j = 0; j < 18; j++)
                    {
                        set.pitcherRec.SetRecord((PitcherRecord.Type)j, reader.ReadInt32());
                    }
                    set.batterRec = new BatterRecord(0, 0, 0);
                    for (int j = 0; j < 18; j++)
                    {
                        set.batterRec.SetRecord((BatterRecord.Type)j, reader.ReadInt32());
                    }

                    myList.record.teamTotalRecords.Add(set);
                }

                // This runs after the all-time totals and the season list are complete, and before
                // any per-player total record is made below.
                myList.ResetTotalRecord();

                // UID 리스트는 마지막으로 보낸다.
                byte pitcherUIDCount = reader.ReadByte();
                // Each pitcher entry is a UID followed by 18 Int32 values. All 18 are read even
                // when the card is not found, which keeps the reader aligned on the next entry.
                for (int i = 0; i < pitcherUIDCount; ++i)
                {
                    int UID = reader.ReadInt32();
                    for (int j = 0; j < 18; j++)
                    {
                        recordValues[j] = reader.ReadInt32();
                    }

                    // When the roster has no card with this UID, the values just read are dropped
                    // and no record is made. The UID is still added to the list below.
                    PlayerBase player = myClubMgr.roster.FindCard(UID);
                    if (player != null)
                    {
                        // The record is keyed by the card's UID and TID plus the club team TID. It
                        // then takes all 18 values and the player's main position.
                        PitcherRecord pr = myList.MakePitcherTotalRecord(player.cardUID, player.cardTID, searchTID);
                        for (int j = 0; j < 18; j++)
                        {
                            pr.SetRecord((PitcherRecord.Type)j, recordValues[j]);
                        }
                        pr.SetBaseInfo((int)player.mainPosition);
                    }

                    // 레코드에 없는 UID로 들어오면 기본리스트에는 표시 안됨.
                    myList.record.lstTotalPitcherUID.Add(UID);
                }

                // Batter entries use the same layout as pitcher entries: a UID followed by 18
                // Int32 values, all of which are consumed.
                byte batterUIDCount = reader.ReadByte();

                for (int i = 0; i < batterUIDCount; ++i)
                {
                    int UID = reader.ReadInt32();
                    for (int j = 0; j < 18; j++)
                    {
                        recordValues[j] = reader.ReadInt32();
                    }

                    PlayerBase player = myClubMgr.roster.FindCard(UID);
                    if (player != null)
                    {
                        BatterRecord pr = myList.MakeBatterTotalRecord(player.cardUID, player.cardTID, searchTID);
                        // Only the first 15 of the 18 values read for a batter are written into
                        // its record. The last three are read only to advance the stream.
                        for (int j = 0; j < 15; j++)
                        {
                            pr.SetRecord((BatterRecord.Type)j, recordValues[j]);
                        }
                        pr.SetBaseInfo((int)player.mainPosition);
                    }

                    // 레코드에 없는 UID로 들어오면 기본리스트에는 표시 안됨.
                    myList.record.lstTotalBatterUID.Add(UID);
                }
            }

            return result;
        }

        /// <summary>
        /// Joins the action queue. When Packet.Lock returns false for this protocol, nothing is
        /// sent and Locked is returned. The inning byte is written first and the try count second.
        /// </summary>
        static public Result OnSend_R_VERSUS_ACTION_Q_JOIN(byte inning, byte btTryCount)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN))
            {
                return Result.Locked;
            }

            // The waiting UI stays up until OnRecv_A_VERSUS_ACTION_Q_JOIN hides it.
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(inning);
            writer.Serialize(btTryCount);
            bool isSended = writer.SendPacketEx();
            // Failed only reports that SendPacketEx returned false.
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// The join reply carries only the Result; any match data arrives through other handlers.
        /// </summary>
        static public Result OnRecv_A_VERSUS_ACTION_Q_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_JOIN);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Asks to continue an action match; the request has no payload beyond the protocol ID.
        /// </summary>
        static public Result OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// On success, the reply gives the game number and the address of the server to play on.
        /// The client stores the number and then connects there.
        /// </summary>
        static public Result OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int gameNo = reader.ReadInt32();
                string homeIP = reader.ReadStringA();
                // The port is sent as a signed Int16 and cast back to ushort, which keeps the same
                // 16 bits. For example, port 40000 arrives as -25536 and becomes 40000 again.
                ushort homePort = (ushort)reader.ReadInt16();

                // The game number goes into the shared matchDataMgr before connecting, so the
                // connect callback can already see it.
                myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;
                netMgr.UpdateAddress(SERVER_TYPE.ASERVER, homeIP, (ushort)homePort);
                // The callback delegate is created on first use and reused by later connects.
                if (kk == null) kk = OnConnectResult_MyClub;
                netMgr.ConnectToServerEx(kk, SERVER_TYPE.ASERVER);
            }

            return result;
        }

        /// <summary>
        /// Cancels the queue for the given versus type, sent as a single byte of the enum value.
        /// </summary>
        static public Result OnSend_R_VERSUS_Q_CANCEL(MyClub.VersusType type)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)type);
            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// The cancel reply carries only the Result.
        /// </summary>
        static public Result OnRecv_A_VERSUS_Q_CANCEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_Q_CANCEL);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Requests an action queue extension; the request carries no fields.
        /// </summary>
        static public Result OnSend_R_VERSUS_ACTION_Q_EXTEND()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Returns the grade TID granted by the extension through extendGradeTID, which is 0
        /// whenever the result is not OK.
        /// </summary>
        static public Result OnRecv_A_VERSUS_ACTION_Q_EXTEND(PacketRead reader, out int extendGradeTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_ACTION_Q_EXTEND);
            WaitingUI.Active(false);

            extendGradeTID = 0;
            Result result = new Result(reader);
            if (result.isOK)
            {
                extendGradeTID = reader.ReadInt32();
            }

            return result;
        }

        /// <summary>
        /// Requests a highlight queue extension; the request carries no fields.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_Q_EXTEND()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// The highlight extend reply carries only the Result.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_Q_EXTEND(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_EXTEND);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        /// <summary>
        /// Joins the highlight queue, sending the retry count as one byte.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN(byte RetryCount)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(RetryCount);

            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Reads a full highlight match setup: both teams, their rosters, staff, recent results and
        /// season player records. It loads them into matchDataMgr and stores the match summary in
        /// highlight.matchInfo.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_Q_JOIN);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            // A matching failure comes back as an OK result with its own return code and no match
            // body. Reading on in that case would run past the packet, so it is excluded here.
            if (result.isOK && result.returnCode != ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL)
            {
                // Fresh loaders are made for every reply, so no data from an earlier match carries
                // over.
                Match.DataLoader mDataLoader = new Match.DataLoader();
                Match.GameLoader mGameLoader = new Match.GameLoader();
                MyClub.VersusMatchInfo matchInfo = new MyClub.VersusMatchInfo(MyClub.VersusType.Highlight);

                // This flag decides which loader list each of the two recent-record blocks below
                // goes into.
                byte homeAwayType = reader.ReadByte();

                int stadiumTID = reader.ReadInt32();
                int weatherTID = reader.ReadInt32();
                int timeTID = reader.ReadInt32();
                byte matchFlag = reader.ReadByte();

                // Example: homeAwayType 0 sends the first record block to homeRecord and the
                // second to awayRecord; any other value swaps them.
                bool isCopyHomeRecord = (homeAwayType == 0) ? true : false;

                // 원정팀 데이터
                int awayWinCount = 0;
                int awayLoseCount = 0;
                int awayPitcherUID = 0;
                int awayHeadCoachSkillTID = 0;
                int awayEquip0SkillTID = 0;
                int awayEquip1SkillTID = 0;

                // 홈팀 데이터
                int homeWinCount = 0;
                int homeLoseCount = 0;
                int homePitcherUID = 0;
                int homeHeadCoachSkillTID = 0;
                int homeEquip0SkillTID = 0;
                int homeEquip1SkillTID = 0;

                // Team block layout, read away first and then home: user ID, name, team TID,
                // uniform TID, equip 0 skill, pitcher UID, equip 1 skill, emblem, country byte,
                // starter byte, win and lose counts.
                mDataLoader.awayTeamData.userID = reader.ReadInt32();
                mDataLoader.awayTeamData.teamName = reader.ReadString();
                mDataLoader.awayTeamData.teamTID = reader.ReadInt32();
                mDataLoader.awayTeamData.teamUniformTID = reader.ReadInt32();

                awayEquip0SkillTID = reader.ReadInt32();
                awayPitcherUID = reader.ReadInt32();
                awayEquip1SkillTID = reader.ReadInt32();
                mDataLoader.awayTeamData.emblemTID = reader.ReadInt32();
                mDataLoader.awayTeamData.countryCode = reader.ReadByte();
                // A team counts as the user's own when its user ID equals the logged-in account
                // ID, so either side may be the user's.
                mDataLoader.awayTeamData.isUserTeam = (mDataLoader.awayTeamData.userID == userInfo.accountID);
                mDataLoader.awayTeamData.starter = reader.ReadByte();

                awayWinCount = reader.ReadInt32();
                awayLoseCount = reader.ReadInt32();

                // A uniform TID of 0 means none was sent. The team table's default uniform is used
                // instead, and it stays 0 if the team TID is not in the table.
                if (mDataLoader.awayTeamData.teamUniformTID == 0)
                {
                    TeamListData teamListData = TeamListTBL.GetData(mDataLoader.awayTeamData.teamTID);
                    if (teamListData != null)
                        mDataLoader.awayTeamData.teamUniformTID = teamListData.teamUniform;
                }

                // The home block repeats the away layout field for field; its reads must stay in
                // this order.
                mDataLoader.homeTeamData.userID = reader.ReadInt32();
                mDataLoader.homeTeamData.teamName = reader.ReadString();
                mDataLoader.homeTeamData.teamTID = reader.ReadInt32();
                mDataLoader.homeTeamData.teamUniformTID = reader.ReadInt32();

                homeEquip0SkillTID = reader.ReadInt32();
                homePitcherUID = reader.ReadInt32();
                homeEquip1SkillTID = reader.ReadInt32();
                mDataLoader.homeTeamData.emblemTID = reader.ReadInt32();
                mDataLoader.homeTeamData.countryCode = reader.ReadByte();
                mDataLoader.homeTeamData.isUserTeam = (mDataLoader.homeTeamData.userID == userInfo.accountID);
                mDataLoader.homeTeamData.starter = reader.ReadByte();

                homeWinCount = reader.ReadInt32();
                homeLoseCount = reader.ReadInt32();

                if (mDataLoader.homeTeamData.teamUniformTID == 0)
                {
                    TeamListData teamListData = TeamListTBL.GetData(mDataLoader.homeTeamData.teamTID);
                    if (teamListData != null)
                        mDataLoader.homeTeamData.teamUniformTID = teamListData.teamUniform;
                }

                // The first pass reads the away player list and the second reads the home list.
                // The packet sends them in that order.
                for (int i = 0; i < (2); ++i)
                {
                    if (i == 1)
                        OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out mDataLoader.homeTeamData.players);
                    else
                        OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out mDataLoader.awayTeamData.players);
                }

                // Staff blocks arrive away first, then home. Each one yields the head coach skill
                // TID that is applied to that team's players below.
                OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachSkillTID);
                OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachSkillTID);

                // The first record block has a byte count (0 to 255). Each entry has a flag byte,
                // two Int32 team TIDs, two Int16 scores, a state byte and a double date.
                byte homeRecordCount = reader.ReadByte();
                for (int i = 0; i < homeRecordCount; ++i)
                {
                    byte homeRecordHomeAwayFlag = reader.ReadByte();
                    int awayTeamTID = 0;
                    int homeTeamTID = 0;

                    int awayTnD = reader.ReadInt32();
                    int homeTnD = reader.ReadInt32();

                    short awayScore = reader.ReadInt16();
                    short homeScore = reader.ReadInt16();

                    byte winS = reader.ReadByte();

                    double date = reader.ReadDouble();

                    // Flag 0 keeps the team TIDs in wire order, and any other value swaps them.
                    // For example, flag 1 with TIDs 11 and 22 stores away 22 and home 11. The
                    // scores are never swapped.
                    if (homeRecordHomeAwayFlag == 0)
                    {
                        awayTeamTID = awayTnD;
                        homeTeamTID = homeTnD;
                    }
                    else
                    {
                        awayTeamTID = homeTnD;
                        homeTeamTID = awayTnD;
                    }

                    Match.xTeamRecentRecord xTeamRecord = new Match.xTeamRecentRecord();
                    xTeamRecord.awayTeamTID = awayTeamTID;
                    xTeamRecord.homeTeamTID = homeTeamTID;
                    xTeamRecord.awayScore = awayScore;
                    xTeamRecord.homeScore = homeScore;
                    xTeamRecord.state = winS;
                    xTeamRecord.date = date;

                    // The first block goes to homeRecord only when homeAwayType was 0.
                    if (isCopyHomeRecord == true)
                        mDataLoader.homeRecord.Add(xTeamRecord);
                    else
                        mDataLoader.awayRecord.Add(xTeamRecord);
                }

                // The second block uses the same entry layout and always goes to the list the
                // first block did not use.
                byte awayRecordCount = reader.ReadByte();
                for (int i = 0; i < awayRecordCount; ++i)
                {
                    byte awayRecordHomeAwayFlag = reader.ReadByte();
                    int awayTeamTID = 0;
                    int homeTeamTID = 0;

                    int awayTnD = reader.ReadInt32();
                    int homeTnD = reader.ReadInt32();

                    short awayScore = reader.ReadInt16();
                    short homeScore = reader.ReadInt16();

                    byte winS = reader.ReadByte();

                    double date = reader.ReadDouble();

                    if (awayRecordHomeAwayFlag == 0)
                    {
                        awayTeamTID = awayTnD;
                        homeTeamTID = homeTnD;
                    }
                    else
                    {
                        awayTeamTID = homeTnD;
                        homeTeamTID = awayTnD;
                    }

                    Match.xTeamRecentRecord xTeamRecord = new Match.xTeamRecentRecord();
                    xTeamRecord.awayTeamTID = awayTeamTID;
                    xTeamRecord.homeTeamTID = homeTeamTID;
                    xTeamRecord.awayScore = awayScore;
                    xTeamRecord.homeScore = homeScore;
                    xTeamRecord.state = winS;
                    xTeamRecord.date = date;

                    if (isCopyHomeRecord == true)
                        mDataLoader.awayRecord.Add(xTeamRecord);
                    else
                        mDataLoader.homeRecord.Add(xTeamRecord);
                }

                // Season player records come in four blocks: away with false, away with true, home
                // with false, home with true. The players lists must already be filled by the
                // reads above.
                OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, mDataLoader.awayTeamData.players, ref mGameLoader);
                OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Away, mDataLoader.awayTeamData.players, ref mGameLoader);
                OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, mDataLoader.homeTeamData.players, ref mGameLoader);
                OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, mDataLoader.homeTeamData.players, ref mGameLoader);

                // Skills are applied only after the player lists and staff have been read, because
                // they act on the filled players lists by reference.
                MyClub.Utility.OnActiveHeadCoach(homeHeadCoachSkillTID, ref mDataLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip(homeEquip0SkillTID, ref mDataLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip(homeEquip1SkillTID, ref mDataLoader.homeTeamData.players);

                // This repeats the earlier uniform fallback for each team, so only a team whose
                // uniform is still 0 is looked up again.
                if (mDataLoader.homeTeamData.teamUniformTID == 0)
                {
                    TeamListData teamListData = TeamListTBL.GetData(mDataLoader.homeTeamData.teamTID);
                    if (teamListData != null)
                        mDataLoader.homeTeamData.teamUniformTID = teamListData.teamUniform;
                }

                MyClub.Utility.OnActiveHeadCoach(awayHeadCoachSkillTID, ref mDataLoader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip(awayEquip0SkillTID, ref mDataLoader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip(awayEquip1SkillTID, ref mDataLoader.awayTeamData.players);

                if (mDataLoader.awayTeamData.teamUniformTID == 0)
                {
                    TeamListData teamListData = TeamListTBL.GetData(mDataLoader.awayTeamData.teamTID);
                    if (teamListData != null)
                        mDataLoader.awayTeamData.teamUniformTID = teamListData.teamUniform;
                }

                // Start and end innings come from the first row of the play-type settings table;
                // the null check only covers a null first row.
                PlayTypeSettingData playTypeSettingData = PlayTypeSettingTBL.GetListData()[0];

                if (playTypeSettingData != null)
                {
                    mDataLoader.startInning = playTypeSettingData.startInning;
                    mDataLoader.endInning = playTypeSettingData.endInning;
                }

                mDataLoader.stadiumTID = stadiumTID;
                // The game number is taken from the local highlight match count rather than from
                // the packet.
                mDataLoader.gameNo = myClubMgr.versus.highlight.matchCount;
                mDataLoader.seasonNo = myClubMgr.versus.seasonNo;

                // A new highlight match always starts at inning 1 with isNetMode off.
                mGameLoader.isNetMode = false;
                mGameLoader.playType = Match.PlayType.Highlight;
                mGameLoader.playInning = 1;

                // The data loader is applied first, then the game loader, then the module type.
                // The start pitchers read below come from matchDataMgr.teamMgr after this.
                mDataLoader.ApplyMatchData(myClubMgr.versus.matchDataMgr);
                myClubMgr.versus.matchDataMgr.ApplyGameLoader(mGameLoader);
                myClubMgr.versus.matchDataMgr.SetModuleType(Match.PlayModuleType.NetHighlight);

                // In this handler login always holds the away team's data and target the home
                // team's, whatever homeAwayType says.
                MyClub.VersusMatchTeam login = new MyClub.VersusMatchTeam();
                login.userKey = mDataLoader.awayTeamData.userID;
                login.teamTID = mDataLoader.awayTeamData.teamTID;
                login.emblem = mDataLoader.awayTeamData.emblemTID;
                login.name = mDataLoader.awayTeamData.teamName;
                login.pitcherIdx = mDataLoader.awayTeamData.starter;
                login.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
                // Rank is set with the constant 4 and the win and lose counts read from the team
                // blocks.
                login.rank.SetRank(4, awayWinCount, awayLoseCount);

                MyClub.VersusMatchTeam target = new MyClub.VersusMatchTeam();
                target.userKey = mDataLoader.homeTeamData.userID;
                target.teamTID = mDataLoader.homeTeamData.teamTID;
                target.emblem = mDataLoader.homeTeamData.emblemTID;
                target.name = mDataLoader.homeTeamData.teamName;
                target.pitcherIdx = mDataLoader.homeTeamData.starter;
                target.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
                target.rank.SetRank(4, homeWinCount, homeLoseCount);

                matchInfo.awayTeam = login;
                matchInfo.homeTeam = target;
                matchInfo.stadiumID = stadiumTID;

                // The stored matchInfo replaces any earlier highlight match summary.
                myClubMgr.versus.highlight.matchInfo = matchInfo;
            }

            return result;
        }

        /// <summary>
        /// Asks to resume an interrupted highlight match; the request has no payload.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool isSended = writer.SendPacketEx();
            return (isSended == true) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Rebuilds a highlight match in progress. The user's own team comes from the local main
        /// roster, and the opponent's data, the score log, the records and the game situation come
        /// from the packet.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (result.isOK)
            {
                // Header fields in wire order: stadium, weather, time, half type, the user's side,
                // then the user's starter byte.
                int stadiumTID = reader.ReadInt32();
                int weatherTID = reader.ReadInt32();
                int timeTID = reader.ReadInt32();
                byte halfType = reader.ReadByte();
                // Side byte 0 puts the user on the away side; any other value puts them at home.
                FieldType fieldType = (reader.ReadByte() == 0) ? FieldType.Away : FieldType.Home;
                byte myStarter = reader.ReadByte();

                // The user's block follows in this order: pitcher UID, emblem, uniform, equip 0
                // skill, an extra value, then equip 1 skill.
                int myPitcherUID = reader.ReadInt32();
                int myEmblemTID = reader.ReadInt32();
                int myUniformTID = reader.ReadInt32();
                int myEquip0SkillTID = reader.ReadInt32();
                int myExtraValue = reader.ReadInt32();
                int myEquip1SkillTID = reader.ReadInt32();

                // 상대팀 정보
                int targetUserKey = reader.ReadInt32();
                // Opponent block, continuing after the user key: name, team TID, emblem, country,
                // starter, win and lose counts, uniform, equip 0 skill, an extra value and equip 1
                // skill.
                string targetTeamName = reader.ReadString();
                int targetTeamTID = reader.ReadInt32();
                int targetTeamEmblemId = reader.ReadInt32();
                byte targetTeamCountryCode = reader.ReadByte();
                byte targetStarter = reader.ReadByte();
                int targetWinCount = reader.ReadInt32();
                int targetLoseCount = reader.ReadInt32();
                int targetTeamUniformId = reader.ReadInt32();
                int targetEquip0SkillTID = reader.ReadInt32();
                int targetExtraValue = reader.ReadInt32();
                int targetEquip1SkillTID = reader.ReadInt32();

                // Game progress fields: pitch counts and batter indexes per side, hold conditions,
                // inning type and number, then out, strike and ball counts.
                int awayPitchCount = reader.ReadInt32();
                int homePitchCount = reader.ReadInt32();
                byte awayBatterIndex = reader.ReadByte();
                byte homeBatterIndex = reader.ReadByte();
                byte awayHoldCondition = reader.ReadByte();
                byte homeHoldCondition = reader.ReadByte();
                byte playInningType = reader.ReadByte();
                byte playInning = reader.ReadByte();
                byte outCount = reader.ReadByte();
                byte strikeCount = reader.ReadByte();
                byte ballCount = reader.ReadByte();

                // All rebuilt state goes into the shared versus matchDataMgr, the same instance
                // the start handler uses.
                Match.DataManager matchDataMgr = myClubMgr.versus.matchDataMgr;
                Match.DataLoader mDataLoader = new Match.DataLoader();
                Match.GameLoader mGameLoader = new Match.GameLoader();
                MyClub.VersusMatchInfo matchInfo = new MyClub.VersusMatchInfo(MyClub.VersusType.Highlight);

                // 게임 진행 데이터
                mGameLoader.isNetMode = false;
                // isContinue marks this load as a resume, so the game loader takes the inning,
                // counts and per-team progress below instead of starting fresh.
                mGameLoader.isContinue = true;
                mGameLoader.playType = Match.PlayType.Highlight;
                mGameLoader.playInning = playInning;
                mGameLoader.playInningType = (Match.InningType)playInningType;
                mGameLoader.outCount = outCount;
                mGameLoader.strikeCount = strikeCount;
                mGameLoader.ballCount = ballCount;

                mGameLoader.awayTeamInfo.pitchCount = awayPitchCount;
                mGameLoader.homeTeamInfo.pitchCount = homePitchCount;

                mGameLoader.awayTeamInfo.batterIndex = awayBatterIndex;
                mGameLoader.homeTeamInfo.batterIndex = homeBatterIndex;

                mGameLoader.awayTeamInfo.holdCondition = awayHoldCondition;
                mGameLoader.homeTeamInfo.holdCondition = homeHoldCondition;

                // As in the start handler, game and season numbers come from local versus state,
                // not from the packet.
                mDataLoader.gameNo = myClubMgr.versus.highlight.matchCount;
                mDataLoader.seasonNo = myClubMgr.versus.seasonNo;

                // Weather and time are passed on here, which the start handler does not do.
                mDataLoader.gameRule = Match.BallCountRule.Normal;
                mDataLoader.stadiumTID = stadiumTID;
                mDataLoader.weatherTID = weatherTID;
                mDataLoader.timeTID = timeTID;

                PlayTypeSettingData playTypeSettingData = PlayTypeSettingTBL.GetListData()[0];

                if (playTypeSettingData != null)
                {
                    mDataLoader.startInning = playTypeSettingData.startInning;
                    mDataLoader.endInning = playTypeSettingData.endInning;
                }

                // myTeam and targetTeam point at the home or away team data according to the
                // user's side. For example, at home myTeam is homeTeamData and targetTeam is
                // awayTeamData.
                Match.xTeamLoadData myTeam;
                Match.xTeamLoadData targetTeam;

                if (fieldType == FieldType.Home)
                {
                    targetTeam = mDataLoader.awayTeamData;
                    myTeam = mDataLoader.homeTeamData;
                }
                else
                {
                    targetTeam = mDataLoader.homeTeamData;
                    myTeam = mDataLoader.awayTeamData;
                }

                // The user's team is built from the local main roster into matchDataMgr on the
                // user's side, using the pitcher UID and starter byte from the packet.
                TeamFactory.BuildMyClubMatchTeam(matchDataMgr
                    , myClubMgr.roster.GetMainRosterPlayers()
                    , userInfo.accountID
                    , fieldType
                    , myPitcherUID
                    , userInfo.accountName
                    , myStarter, true);

                myTeam.teamUniformTID = myUniformTID;
                myTeam.emblemTID = myEmblemTID;

                // The team info just built for the user's side is fetched so MakeTeamLoadData can
                // turn it into load data for that side.
                Match.TeamInfo myTeamInfo = matchDataMgr.teamMgr.GetTeam(fieldType);

                mDataLoader.MakeTeamLoadData(ref myTeamInfo, ref myTeam, fieldType);

                // 패킷에서 가져와 데이터 셋팅
                targetTeam.userID = targetUserKey;
                // The opponent is never marked as the user's team; its fields come straight from
                // the opponent block read above.
                targetTeam.teamName = targetTeamName;
                targetTeam.teamTID = targetTeamTID;
                targetTeam.teamUniformTID = targetTeamUniformId;
                targetTeam.countryCode = targetTeamCountryCode;
                targetTeam.isUserTeam = false;
                targetTeam.starter = targetStarter;
                targetTeam.emblemTID = targetTeamEmblemId;

                // Both player lists are read from the packet, away first and then home, to match
                // the wire order.
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out mDataLoader.awayTeamData.players);
                OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out mDataLoader.homeTeamData.players);

                mGameLoader.awayTeamInfo.userID = mDataLoader.awayTeamData.userID;
                mGameLoader.awayTeamInfo.teamTID = mDataLoader.awayTeamData.teamTID;

                // The staff blocks follow in away-then-home order, each giving that team's head
                // coach skill value.
                int awayHeadCoachSkFlag = 0;
                OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachSkFlag);

                int homeHeadCoachSkFlag = 0;
                OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachSkFlag);

                MyClub.Utility.OnActiveHeadCoach(awayHeadCoachSkFlag, ref mDataLoader.awayTeamData.players);
                // The equip skills are applied by side. For example, when the user is home the
                // away team gets the opponent's equip skills and the home team gets the user's.
                MyClub.Utility.OnActiveEquip((fieldType == FieldType.Home) ? targetEquip0SkillTID : myEquip0SkillTID, ref mDataLoader.awayTeamData.players);
                MyClub.Utility.OnActiveEquip((fieldType == FieldType.Home) ? targetEquip1SkillTID : myEquip1SkillTID, ref mDataLoader.awayTeamData.players);

                MyClub.Utility.OnActiveHeadCoach(homeHeadCoachSkFlag, ref mDataLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip((fieldType == FieldType.Home) ? myEquip0SkillTID : targetEquip0SkillTID, ref mDataLoader.homeTeamData.players);
                MyClub.Utility.OnActiveEquip((fieldType == FieldType.Home) ? myEquip1SkillTID : targetEquip1SkillTID, ref mDataLoader.homeTeamData.players);

                // The inning score log has an Int16 count. Each entry is a half-inning byte, a
                // side byte (0 for away, anything else for home) and a UInt16 score.
                short LogCount = reader.ReadInt16();
                for (int i = 0; i < LogCount; i++)
                {
                    byte iHalfType = reader.ReadByte();
                    byte sType = reader.ReadByte();
                    ushort score = reader.ReadUInt16();

                    if (sType == 0)
                        mGameLoader.awayTeamInfo.inningScore.Add(new Match.xInningScore(iHalfType, score));
                    else
                        mGameLoader.homeTeamInfo.inningScore.Add(new Match.xInningScore(iHalfType, score));
                }

                // The player change lists and the pitcher and batter record blocks each come away
                // first, then home.
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out mGameLoader.awayTeamInfo.changeDatas);
                OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out mGameLoader.homeTeamInfo.changeDatas);

                OnRead_E_MATCH_PLAYER_RECORD(reader, out mGameLoader.awayTeamInfo.pitcherRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out mGameLoader.homeTeamInfo.pitcherRecords);

                OnRead_E_MATCH_PLAYER_RECORD(reader, out mGameLoader.awayTeamInfo.batterRecords);
                OnRead_E_MATCH_PLAYER_RECORD(reader, out mGameLoader.homeTeamInfo.batterRecords);

                // Streak records are sent only for the user's side and are stored on that side's
                // team info.
                Match.xTeamLoadInfo streakRecordInfo = (fieldType == FieldType.Home) ? mGameLoader.homeTeamInfo : mGameLoader.awayTeamInfo;
                OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out streakRecordInfo.streakRecords);

                // Three runner entries follow for first, second and third base in that order, each
                // a player ID and a player TID.
                for (int i = 0; i < 3; ++i)
                {
                    int playerID = reader.ReadInt32();
                    int playerTID = reader.ReadInt32();

                    if (i == 0) mGameLoader.runner_01base = new Match.xRunnerData(playerID, playerTID);
                    else if (i == 1) mGameLoader.runner_02base = new Match.xRunnerData(playerID, playerTID);
                    else if (i == 2) mGameLoader.runner_03base = new Match.xRunnerData(playerID, playerTID);
                }

                // The win, lose and save pitcher IDs come before the play pattern and situation
                // blocks on the wire. They are stored on the loader only after those blocks have
                // been read.
                int winPitcherID = reader.ReadInt32();
                int losePitcherID = reader.ReadInt32();
                int savePitcherID = reader.ReadInt32();

                OnRead_A_MATCH_PLAYPATTERN(reader, ref mGameLoader.userPlayPattern);

                // 게임 결과 및 상황 종료
                OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out mGameLoader.gameSituation);

                mGameLoader.winPitcherID = winPitcherID;
                mGameLoader.losePitcherID = losePitcherID;
                mGameLoader.savePitcherID = savePitcherID;

                // The game loader and module type are applied only when ApplyMatchData succeeds.
                // The match summary below is built either way.
                if (mDataLoader.ApplyMatchData(matchDataMgr))
                {
                    matchDataMgr.ApplyGameLoader(mGameLoader);
                    matchDataMgr.SetModuleType(Match.PlayModuleType.NetHighlight);
                }

                // The user's entry is built from local account and club data rather than from the
                // packet, apart from the starter byte.
                MyClub.VersusMatchTeam login = new MyClub.VersusMatchTeam();
                login.userKey = userInfo.accountID;
                login.teamTID = myClubMgr.teamTID;
                login.emblem = userInfo.emblemTID;
                login.name = userInfo.accountName;
                login.pitcherIdx = myStarter;
                // The start pitcher is taken from whichever side of teamMgr the user was placed
                // on.
                login.pitcher = (fieldType == FieldType.Home) ?
                    myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher :
                    myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
                // The user's rank takes curRank.rank and curRank.winPoint, while the opponent's
                // below takes win and lose counts from the packet.
                login.rank.SetRank(4, myClubMgr.versus.highlight.curRank.rank, myClubMgr.versus.highlight.curRank.winPoint);

                MyClub.VersusMatchTeam target = new MyClub.VersusMatchTeam();
                target.userKey = targetUserKey;
                target.teamTID = targetTeamTID;
                target.emblem = targetTeamEmblemId;
                target.name = targetTeamName;
                target.pitcherIdx = targetStarter;
                target.pitcher = (fieldType == FieldType.Home) ?
                    myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher :
                    myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
                target.rank.SetRank(4, targetWinCount, targetLoseCount);

                // The two entries are placed by the user's side, so at home the user is
                // matchInfo.homeTeam and the opponent is awayTeam.
                matchInfo.awayTeam = (fieldType == FieldType.Home) ? target : login;
                matchInfo.homeTeam = (fieldType == FieldType.Home) ? login : target;
                matchInfo.stadiumID = stadiumTID;

                myClubMgr.versus.highlight.matchInfo = matchInfo;
            }

            return result;
        }

        /// <summary>
        /// Sends substitutions for one side as pairs of card TIDs. When the lock for this protocol
        /// is already held, nothing is sent and Locked is returned.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(FieldType fieldType, List<Match.ChangeData> listData)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)fieldType);
            // The count is written as one byte, so callers keep the list at 255 entries or fewer.
            writer.Serialize((byte)listData.Count);
            for (int i = 0; i < listData.Count; ++i)
            {
                // Each pair is written out-card first, then in-card, and the reply handler reads
                // the pairs back in that order.
                writer.Serialize(listData[i].outCardTID);
                writer.Serialize(listData[i].inCardTID);
            }

            bool isSended = writer.SendPacketEx();
            return isSended ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Applies a confirmed substitution to the running game. fieldType is overwritten with the
        /// side from the reply only when the result is OK.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE(PacketRead reader, ref FieldType fieldType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (result.isOK)
            {
                // The side comes from the reply rather than the request, so the change is applied
                // to the side the server names.
                fieldType = (FieldType)reader.ReadByte();

                byte numChangeList = reader.ReadByte();
                List<Match.ChangeData> listData = new List<Match.ChangeData>((int)numChangeList);
                for (byte i = 0; i < numChangeList; ++i)
                {
                    int outPlayerTID = reader.ReadInt32();
                    int inPlayerTID = reader.ReadInt32();
                    // The wire sends out then in, but the ChangeData constructor takes in first,
                    // so the two reads are passed in swapped order.
                    listData.Add(new Match.ChangeData(inPlayerTID, outPlayerTID));
                }

                // Each slot stays 0 for an empty base; slot 0 is first base, 1 second and 2 third.
                int[] runnerCardTIDs = new int[3];
                // Runner positions are looked up only when the runner AI reports at least one
                // runner, so an empty field passes all zeros.
                if (!Match.Instance.gameMgr.runnerAIMgr.IsEmptyRunner())
                {
                    for (int i = 0; i < 3; ++i)
                    {
                        // The runner positions are consecutive enum values from RUNNER_01, so
                        // adding i to RUNNER_01 gives first, second and third base in turn.
                        Match.Player runner = Match.Instance.gameMgr.playerMgr.GetPlayer((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_RUNNER_1B + i));
                        if (runner != null)
                            runnerCardTIDs[i] = runner.cardTID;
                    }
                }

                // The change list and the current runner TIDs are passed together to the game
                // manager.
                Match.Instance.gameMgr.ChangePlayer(fieldType, listData, runnerCardTIDs);
            }

            return result;
        }

        /// <summary>
        /// These three notifications reuse the shared in-game helpers and only supply the
        /// versus-highlight protocol IDs; no lock or waiting UI is set up here.
        /// </summary>
        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_SKIPPED()
        {
            return OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_SKIPPED);
        }

        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_TURNEND()
        {
            return OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_TURNEND);
        }

        static public Result OnSend_N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION(FieldType fieldType)
        {
            return OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE.N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION, fieldType);
        }
    }
}
