/*
 * Builds league request packets and parses the server's replies, keeping the local league
 * schedule, team rankings and match setup in step with the server. Most request senders lock their
 * protocol type with Packet.Lock and show WaitingUI before sending an unencrypted packet, and the
 * matching OnRecv handler for that type releases the lock and hides the UI before doing anything
 * else. Every reply handler builds a Result from the reader first and reads payload fields only
 * when it is OK, in the exact order the server writes them, so a skipped or reordered read shifts
 * every later field. The N_ senders go out without a lock or waiting screen. Parsed values flow
 * into leagueMgr.scheduleMgr through Next, Result, ApplyPostSeason and related calls, and the
 * post-season match-start reply fills a Match.DataLoader and GameLoader that are applied to the
 * schedule's match data manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Global;
using Lightbox;
using Net.Db;
using Browser;

#region Dev protocol
namespace Net
{
    /// <summary>
    /// Packet 기반 프로토콜 송/수신 로직 
    /// 프로토콜 송/수신 전담 처리 담
    /// </summary>
    public static partial class GProtocol
    {
        #region LEAGUE : PR
        /// <summary>
        /// Reply handler for the regular-season match end: it releases the R_LEAGUE_MATCH_END lock,
        /// then moves the local schedule forward using the series, round and result bytes sent by
        /// the server.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_MATCH_END(PacketRead reader)
        {
            // The unlock and WaitingUI.Active(false) run before the status is checked, so the lock
            // and waiting screen are cleared even when the reply carries an error.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_MATCH_END);
            WaitingUI.Active(false);
            // The Result is built from the reader before any payload field is read, so the fields
            // below start right after whatever the status header takes from the stream.
            Result re = new Result(reader);
            if (re.isOK)
            {
                // The payload is six bytes, then three Int32 values, then one Int64. Every field
                // must be read in this order even if it is not used, because each read moves the
                // reader forward.
                byte seasonType         = reader.ReadByte();                    // 리그 시즌 타입 : 정규시즌. 가을시즌
                byte leagueLevel        = reader.ReadByte();                    // 리그 등급      : 마이너. 루키. 프로. 올스타
                byte seriesType         = reader.ReadByte();                    // 시리즈 타입    : 정규시즌.
                byte round              = reader.ReadByte();                    // 경기진행단계   : 라운드
                byte awayResult         = reader.ReadByte();                    // AWAY 결과      : 경기결과
                byte homeResult         = reader.ReadByte();                    // HOME 결과      : 경기결과
                int awayTeamTID         = reader.ReadInt32();                   // AWAY TID
                int homeTeamTID         = reader.ReadInt32();                   // HOME TID
                int gold                = reader.ReadInt32();                   // 재화
                long tick               = reader.ReadInt64();

                // LeagueInfo update.
                LeagueSeason.ScheduleManager schMgr = leagueMgr.scheduleMgr;
                // The schedule is advanced to the reported series type, with round as the
                // second argument, before the outcome is recorded on the next line.
                schMgr.Next((LeagueSeason.SeriesType)seriesType, round, true);
                // The third argument is true only when homeResult is above zero. For example,
                // homeResult 1 passes true and homeResult 0 passes false, while awayResult and
                // round are passed through unchanged.
                schMgr.Result(awayResult, round, 0 < homeResult ? true : false);
                // The match state switches to Result only after the schedule has been updated, so
                // anything reacting to the state change sees the new schedule.
                leagueMgr.OnMatchState(LeagueSeason.MatchState.Result);

                Debug.LogFormat("#Network : League PR MatchEnd {0} {1}", seasonType, seriesType);
            }

            return re;
        }

        /// <summary>
        /// Sends the player records of a finished AI match as an N_ notification. It takes no lock
        /// and shows no waiting screen, and it returns before building a packet when the round has
        /// not ended or there are no records.
        /// </summary>
        public static Result OnSend_N_LEAGUE_MATCH_END(int league = 0)
        {
            #region LeagueManager 유효성 체크
            // Precondition: a pennant race with a match in progress whose round has ended. If any
            // of these is missing, the method returns code 1001 and sends nothing.
            LeagueSeason.ScheduleManager schMgr = leagueMgr.scheduleMgr;
            if (schMgr.pennantRace == null ||
                schMgr.pennantRace.matchPlaying == null ||
                !schMgr.pennantRace.matchPlaying.IsRoundEnd())
            {
                Debug.LogError("!!!--ERROR--!!!");
                return new Result(0, 1001);
            }
            #endregion LeagueManager 유효성 체크

            List<BatterRecord> batterRecords;
            List<PitcherRecord> pitcherRecords;
            LeagueSeason.MatchPlaying matchPlaying = schMgr.pennantRace.matchPlaying;
            // GatherAIPlayerRecords fills both lists for the given league. A false return is only
            // logged; the emptiness check below decides whether a packet is sent.
            if (!matchPlaying.GatherAIPlayerRecords(out batterRecords, out pitcherRecords, league))
            {
                Debug.LogError("[LEAGUE] AI-Match's player record isn't gather!");
            }

            // Only when both lists are empty does the method return code 1002 without sending. If
            // just one list is empty, the packet still goes out with a zero count for that list.
            if (batterRecords.Count == 0 && pitcherRecords.Count == 0)
            {
                return new Result(0, 1002);
            }

            // This sender gets the writer from Singleton<NetworkManager>.Inst directly; the other
            // senders use netMgr.
            PacketWriter writer = Singleton<NetworkManager>.Inst.PacketEx(PROTOCOL_TYPE.N_LEAGUE_MATCH_END, PACKET_ENCRYPT_TYPE.pET_NONE);
            #region Packet.Write
            // Write Pitcher.
            writer.Serialize((byte)pitcherRecords.Count);
            // Pitchers are written first: a count byte, then for each record its uniqueID followed
            // by 18 values read through the record's indexer. Because the count is cast to byte,
            // only its low 8 bits go on the wire.
            foreach (PitcherRecord record in pitcherRecords)
            {
                writer.Serialize(record.uniqueID);
                // Each value is cast to UInt16 in an unchecked context, so values outside 0 to
                // 65535 wrap. For example, 70000 becomes 4464.
                for (int i = 0; i < 18; ++i)
                {
                    writer.Serialize((UInt16)record[i]);
                }
            }
            // Write Batter.
            writer.Serialize((byte)batterRecords.Count);
            // Batters follow the pitchers with the same layout: a count byte, then uniqueID plus
            // 18 UInt16 values per record. The server reads the two blocks in this order.
            foreach (BatterRecord record in batterRecords)
            {
                writer.Serialize(record.uniqueID);
                for (int i = 0; i < 18; ++i)
                {
                    writer.Serialize((UInt16)record[i]);
                }
            }
            #endregion Packet.Write

            // SendPacketEx reports whether the packet was sent; on false the caller gets
            // Result.Failed.
            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        #endregion LEAGUE : PR


        #region LEAGUE : PR-REWARD
        public static Result OnSend_R_LEAGUE_REWARD()
        {
            // The lock on R_LEAGUE_REWARD is released in OnRecv_A_LEAGUE_REWARD. The waiting
            // screen stays up until that reply arrives.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_REWARD);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);

            byte count = 0;
            writer.Serialize(count);
            for(int i = 0; i < count; ++i)
            {
                byte rank = 0;
                byte type = 0;
                int itemTID = 0;
                int itemCount = 0;
                writer.Serialize(rank);
                writer.Serialize(type);
                writer.Serialize(itemTID);
                writer.Serialize(itemCount);
            }

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        /// <summary>
        /// Reply handler for the regular-season reward. It returns the reported series type through
        /// the out parameter and advances the schedule to round 1 of that series.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_REWARD(PacketRead reader, out LeagueSeason.SeriesType seriesType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_REWARD);
            WaitingUI.Active(false);

            // The out parameter is set to None first, so on an error reply the caller gets None
            // rather than a stale value.
            seriesType = LeagueSeason.SeriesType.None;

            Result re = new Result(reader);
            if (re.isOK)
            {
                // On success the payload is one byte for the series type, seven Int32 values and
                // one Int64, read in this fixed order. The schedule is then advanced with
                // Next(seriesType, 1, false).
                seriesType = (LeagueSeason.SeriesType)reader.ReadByte();        // seriesType 
                int gold = reader.ReadInt32();                                  // gold
                int cash = reader.ReadInt32();                                  // cash
                int player = reader.ReadInt32();                                // player
                int itemTID = reader.ReadInt32();                               // item
                int itemCount = reader.ReadInt32();                             // item count
                int winCount = reader.ReadInt32();                              // win
                int bestResult = reader.ReadInt32();                            // bestresult
                long tick = reader.ReadInt64();                                 // tick

                // LeagueInfo update.
                leagueMgr.scheduleMgr.Next(seriesType, 1, false);
            }

            return re;
        }
        #endregion LEAGUE : PR-REWARD


        #region LEAGUE : HOMERUN-DERBY
        // Homerun-Derby 게임 시작.
        public static Result OnSend_R_LEAGUE_HRDERBY_START()
        {
            // Each home-run derby request below has the same shape: it locks its own protocol
            // type, shows the waiting screen and sends a packet with no payload beyond the header.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_START(PacketRead reader)
        {
            // The derby reply handlers only release their lock, hide the waiting screen and return
            // the status read by Result.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_START);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 경기 정보.
        public static Result OnSend_R_LEAGUE_HRDERBY_INFO()
        {
            // Same shape as the derby start request, but for the derby info protocol type.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_INFO(PacketRead reader)
        {
            // Releases the R_LEAGUE_HRDERBY_INFO lock taken by the matching request.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INFO);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 경기 시작.
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_START()
        {
            // Lock and waiting screen for the derby match-start request. The reply handler below
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_START);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 경기 이어하기.
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_CONTINUE()
        {
            // Lock and waiting screen for the derby continue request. The reply handler below
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 인게임 던지기.
        public static Result OnSend_R_LEAGUE_HRDERBY_INGAME_THROW()
        {
            // Lock and waiting screen for the in-game throw request. The reply handler below
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_INGAME_THROW(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_THROW);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 인게임 히트결과.
        public static Result OnSend_R_LEAGUE_HRDERBY_INGAME_HITRESULT()
        {
            // Lock and waiting screen for the hit-result request. The reply handler below releases
            // them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_INGAME_HITRESULT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_INGAME_HITRESULT);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 경기 종료.
        public static Result OnSend_R_LEAGUE_HRDERBY_MATCH_END()
        {
            // Lock and waiting screen for the derby match-end request. The reply handler below
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_MATCH_END);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // Homerun-Derby 게임 종료.
        public static Result OnSend_R_LEAGUE_HRDERBY_END()
        {
            // Lock and waiting screen for the derby end request. The reply handler below releases
            // them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_HRDERBY_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_HRDERBY_END);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }
        #endregion LEAGUE : HOMERUN-DERBY


        #region LEAGUE : ALLSTAR
        // ALLSTAR-GAME 게임 시작.
        public static Result OnSend_R_LEAGUE_ALLSTAR_START()
        {
            // The all-star requests below follow the same pattern: lock the protocol type, show
            // the waiting screen and send a header-only packet.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_ALLSTAR_START(PacketRead reader)
        {
            // The all-star reply handlers only release their lock, hide the waiting screen and
            // return the status.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_START);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // ALLSTAR-GAME 게임 종료.
        public static Result OnSend_R_LEAGUE_ALLSTAR_END()
        {
            // Lock and waiting screen for the all-star end request. OnRecv_A_LEAGUE_ALLSTAR_END
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_ALLSTAR_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_END);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }

        // ALLSTAR-GAME 게임 스킵.
        public static Result OnSend_R_LEAGUE_ALLSTAR_SKIP()
        {
            // Lock and waiting screen for the all-star skip request. OnRecv_A_LEAGUE_ALLSTAR_SKIP
            // releases them.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        public static Result OnRecv_A_LEAGUE_ALLSTAR_SKIP(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_ALLSTAR_SKIP);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
            }

            return re;
        }
        #endregion LEAGUE : ALLSTAR


        #region LEAGUE : POSTSEASON-INFO
        public static Result OnSend_R_LEAGUE_POSTSEASON_INFO()
        {
            // Requests the post-season bracket. The reply is handled by
            // OnRecv_A_LEAGUE_POSTSEASON_INFO, which releases this lock.
            Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO);
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Post-Season 매치 정보.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_INFO);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
                // The schedule manager and its post-season object are cached here. postSeason is
                // used later to find the series schedule for each reported match.
                LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;
                LeagueSeason.PostSeason postSeason = scheduleMgr.postSeason;

                // PostSeason 오브젝트 유효성 재확인.
                if (!scheduleMgr.isValid || !scheduleMgr.postSeason.isValid)
                {
                    // An invalid schedule or post-season only logs and calls Debug.Break, which
                    // pauses the editor. Parsing continues so the whole payload is still consumed.
                    Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                    Debug.Break();
                }

                int i;
                // Header: season state, league level, series type and team count, one byte each.
                // Only teamCount is used to drive the loop below.
                byte groupState         = reader.ReadByte();                    // 시즌-상태 (PROGRESS_STATE)
                byte leagueLevel        = reader.ReadByte();                    // league level   : 마이너. 루키. 프로. 올스타
                byte playSeriesType     = reader.ReadByte();                    // 시리즈 타입    : 아시아시리즈(PS1)
                byte teamCount          = reader.ReadByte();                    // 포스트시즌 팀    : 시드3 팀수,  와일드카드1 팀수,  와일드카드2 팀수
                // 포스트시즌 랭킹.
                int teamTID;
                byte ranking;                                                   // 랭킹
                byte SeedNo;                                                    // 시드번호
                // Each team entry is an Int32 TID, a ranking byte and a seed byte, six bytes in
                // all.
                for (i = 0; i < teamCount; i++)
                {
                    teamTID         = reader.ReadInt32();
                    ranking         = reader.ReadByte();
                    SeedNo          = reader.ReadByte();

                    // The team is looked up by TID in the schedule's team manager. Seeds and
                    // rankings are applied only when both the team and its rankInfo exist.
                    LeagueSeason.Team team = scheduleMgr.teamMgr.FindTeam(teamTID);
                    if (team != null && team.rankInfo != null)
                    {
                        // A mismatch between the local and server ranking is only logged; the
                        // server's ranking is still applied. For example, local 3 and server 2
                        // logs the difference and then sets 2.
                        if (team.rankInfo.ranking != ranking)
                        {
                            Debug.LogErrorFormat("[LEAGUE] team({0}) ranking({1} != {2}) error!",
                                teamTID, ranking, team.rankInfo.ranking);
                        }

                        // The seed number is stored first, then the ranking is applied with a
                        // second argument of 0.0f.
                        team.SetSeedNo(SeedNo);
                        team.rankInfo.ApplyTeamRanking((int)ranking, 0.0f);
                    }
                    else
                    {
                        // An unknown team is logged and paused on, but the loop goes on with the
                        // next entry so the reader stays in step with the stream.
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                }

                // 포스트시즌 토너먼트.
                byte seriesCount = reader.ReadByte();                           // 포스트시즌 4개(PS1 - Wildcard, PS2 - DIVISION, PS3 - LEAGUE, PS4 -WORLD)
                byte roundCount;
                // Each of the seriesCount entries is eight single bytes. They are read in order so
                // that the bracket list that follows starts at the right offset.
                for (i = 0; i < seriesCount; i++)
                {
                    playSeriesType      = reader.ReadByte();                    // PS1 ~ PS4
                    roundCount          = reader.ReadByte();                    // 시리즈별 라운드 수
                    byte roundSeries    = reader.ReadByte();                    // 라운드 번호 first(1), second(2), playoffs(3), championshipseries(0)
                    byte roundMatchCount= reader.ReadByte();                    // 라운드별 경기 수(first 1경기, second 1경기, playoffs 3경기, championshipseries 5경기)
                    byte awayTeamScore  = reader.ReadByte();                    // Away 경기 승수
                    byte homeTeamScore  = reader.ReadByte();                    // Home 경기 승수
                    byte roundMatchDone = reader.ReadByte();                    // 경기결과 DONE(1), 미실행_누락(0)
                    byte roundMatchIndex= reader.ReadByte();                    // 라운드 내 경기번호 ((예 첫번째 경기, 두번째 경기)
                }

                // 경기대진표.
                byte matchCount = reader.ReadByte();
                // The list is sized up front from the one-byte match count, so it holds at most
                // 255 entries.
                List<LeagueSeason.MatchInfoEx> matchExList = new List<LeagueSeason.MatchInfoEx>((int)matchCount);
                for (int n = 0; n < matchCount; n++)
                {
                    // Each bracket entry is 22 bytes: series byte, round byte, home and away Int32
                    // TIDs, home and away Int16 scores, and home and away Int32 pitcher IDs. Home
                    // comes before away on the wire.
                    LeagueSeason.MatchInfoEx matchEx = new LeagueSeason.MatchInfoEx();
                    matchEx.seriesType      = (LeagueSeason.SeriesType)reader.ReadByte();
                    matchEx.roundNumber     = reader.ReadByte();
                    matchEx.homeTeamID      = reader.ReadInt32();
                    matchEx.awayTeamID      = reader.ReadInt32();
                    matchEx.homeTeamScore   = reader.ReadInt16();
                    matchEx.awayTeamScore   = reader.ReadInt16();
                    matchEx.homePitcherID   = reader.ReadInt32();
                    matchEx.awayPitcherID   = reader.ReadInt32();
                    matchExList.Add(matchEx);
                }

                // PostSeason 적용.
                if (!scheduleMgr.ApplyPostSeason())
                {
                    // ApplyPostSeason runs only after every team has its seed and ranking. The
                    // bracket it builds is what FindScheduleByMatchTeam searches in the loop
                    // below.
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                // 리그 스캐쥴 매치 결과 연결.
                foreach (var matchEx in matchExList)
                {
                    // The series schedule is found by series type and team pair, passed in
                    // away-then-home order. Entries with no matching schedule are skipped without
                    // a log.
                    LeagueSeason.PostSeasonSchedule series = postSeason.FindScheduleByMatchTeam(
                        matchEx.seriesType, matchEx.awayTeamID, matchEx.homeTeamID);
                    if (series != null)
                    {
                        Debug.LogFormat("[LEAGUE] ROUND({0}) [[AWAY.{1}] ({3}) vs ({4}) [{2}.HOME]] - {5}",
                            matchEx.roundNumber, matchEx.awayTeamID, matchEx.homeTeamID,
                            matchEx.awayTeamScore.ToString("00"), matchEx.homeTeamScore.ToString("00"),
                            matchEx.seriesType.ToString());

                        // 경기 결과 정보 업데이트.
                        LeagueSeason.MatchInfo match = series.FindRoundMatch(matchEx.roundNumber,
                            matchEx.awayTeamID, matchEx.homeTeamID);
                        // Scores and starting pitchers are applied in away-then-home order, the
                        // reverse of the order they were read from the stream.
                        if (match != null)
                        {
                            match.Result(matchEx.awayTeamScore, matchEx.homeTeamScore);
                            match.ResultEx(matchEx.awayPitcherID, matchEx.homePitcherID);
                        }
                        else
                        {
                            // When no round match is found, the miss is logged but the series is
                            // still refreshed below.
                            Debug.LogErrorFormat("[SEASON] {3} round({0}) match({1} vs {2}) find is faild!",
                                matchEx.roundNumber, matchEx.awayTeamID, matchEx.homeTeamID,
                                matchEx.seriesType.ToString());
                        }

                        // 시리즈 결과 업데이트.
                        series.RefreshSeries(scheduleMgr);

                        // 다음 단계 시리즈 생성.
                        if (series.isSeriesEnding && postSeason.IsSeriesEnding(matchEx.seriesType))
                        {
                            // After each linked result, the next series type is built once this
                            // series and the post-season both report it as ending. The next type
                            // is the current enum value plus one, so a series with value n leads
                            // to value n+1.
                            if (!postSeason.ApplyNextSeries(
                                scheduleMgr, (LeagueSeason.SeriesType)((int)matchEx.seriesType+1)))
                            {
                                Debug.LogError("!!!--ERROR--!!!");
                                Debug.Break();
                            }
                        }
                    }
                }
            }

            return re;
        }
        #endregion LEAGUE : POSTSEASON-INFO


        #region LEAGUE : POSTSEASON-SIMULATION
        public static Result OnSend_R_LEAGUE_POSTSEASON_SIMULATION(LeagueSeason.SeriesType seriesType, int sendStartRoundNumber)
        {
            // Sends the simulated results of a finished post-season series, starting from the
            // given round. All checks run before the lock is taken.
            LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;

            // PostSeason 오브젝트 유효성 재확인.
            if (!scheduleMgr.isValid || !scheduleMgr.postSeason.isValid)
            {
                // An invalid schedule or post-season only logs and pauses; the checks below still
                // run.
                Debug.LogErrorFormat("[LEAGUE] Post-Season object isn't valid!");
                Debug.Break();
            }

            // 포스트시즌 시리즈 매치 정보.
            if (!scheduleMgr.postSeason.IsSeriesEnding(seriesType))
            {
                // If the series has not ended, the method returns code 1001 before any lock or
                // waiting screen is set up.
                Debug.LogErrorFormat("[SEASON] {0} isn't ending!", scheduleMgr.seriesType);
                Debug.Break();
                return new Result(0, 1001);
            }

            // 포스트 시즌 시뮬레이션 경기 목록 수집.
            List<LeagueSeason.MatchInfo> matchInfos = new List<LeagueSeason.MatchInfo>();
            // GatherResultMatches fills matchInfos with the series' matches from
            // sendStartRoundNumber on. A false return gives code 1002, again before locking.
            if (!scheduleMgr.postSeason.GatherResultMatches(seriesType, sendStartRoundNumber, ref matchInfos))
            {
                Debug.LogErrorFormat("[LEAGUE] {0} match.result isn't exists!", scheduleMgr.seriesType);
                Debug.Break();
                return new Result(0, 1002);
            }

            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION))
            {
                // When the lock cannot be taken, nothing is sent and Result.Locked is returned.
                // The lock is released by OnRecv_A_LEAGUE_POSTSEASON_SIMULATION.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION, PACKET_ENCRYPT_TYPE.pET_NONE);

            // 대상 리스트.
            writer.Serialize((byte)matchInfos.Count);                                // 시뮬레이션 목록갯수
            foreach (var match in matchInfos)
            {
                if (!match.isMatchEnd)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    break;
                }
                // Per match: round as a byte, home and away team IDs, home and away scores, then
                // home and away starting pitcher UIDs. Home comes first in each pair.
                writer.Serialize((byte)match.roundNumber);                          // 라운드
                writer.Serialize(match.homeTeamID);                                 // 홈팀.
                writer.Serialize(match.awayTeamID);                                 // 원정팀.
                // Scores are cast to UInt16, matching the Int16 scores that the reply and bracket
                // readers read back.
                writer.Serialize((UInt16)match.homeTeamScore);                      // 홈팀점수
                writer.Serialize((UInt16)match.awayTeamScore);                      // 원정팀점수
                writer.Serialize(match.homePitcherUID);                             // 홈팀선발투수
                writer.Serialize(match.awayPitcherUID);                             // 원정팀선발투수
            }

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Reply to the simulation request. It consumes the echoed match list, checks the finished
        /// series and moves the schedule to round 1 of the series that follows.
        /// </summary>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_SIMULATION(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_SIMULATION);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
                LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;
                LeagueSeason.SeriesType seriesType = LeagueSeason.SeriesType.None;

                // fromSeriesType is one byte, widened to int so the arithmetic below can be done
                // on it.
                int fromSeriesType = reader.ReadByte();                             // fromSeriesType 포스트시즌 타입(PS1 ~ 4)
                byte seasonInfoCount = reader.ReadByte();
                // Each echoed entry is 21 bytes: round byte, home and away Int32 TIDs, home and
                // away Int16 scores, and home and away Int32 pitcher IDs. They are read in order
                // to walk past the list.
                for (int i=0; i<seasonInfoCount; i++)
                {
                    int roundNum    = reader.ReadByte();                            // 라운드
                    int homeTeamTID = reader.ReadInt32();                            // 홈팀
                    int awayTeamTID = reader.ReadInt32();                            // 원정팀
                    int homeTeamScore= reader.ReadInt16();                          // 홈팀 점수
                    int awayTeamScore= reader.ReadInt16();                          // 원정팀 점수
                    int hPitcherID  = reader.ReadInt32();                            // 홈팀 선발투수
                    int aPitcherID  = reader.ReadInt32();                            // 원정팀 선발투수
                }

                // The finished series is taken to be one below the reported value. For example, a
                // reported value k checks series k-1.
                seriesType = (LeagueSeason.SeriesType)(fromSeriesType - 1);
                // Post-Season 유효성 체크.
                if (!scheduleMgr.postSeason.isValid ||
                    !scheduleMgr.postSeason.IsSeriesEnable(seriesType) ||
                    !scheduleMgr.postSeason.IsSeriesEnding(seriesType))
                {
                    // A series that is not enabled or not ending is logged and paused on, but the
                    // schedule is still advanced below.
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                // 인덱스 조정.
                if ((int)seriesType < (int)LeagueSeason.SeriesType.PostSeason_S)
                {
                    // The series type steps back up by one unless it is already PS4 or later. For
                    // a reported k, Next gets k again when k-1 is below PS4; otherwise it stays at
                    // k-1.
                    seriesType = (LeagueSeason.SeriesType)(int)seriesType + 1;
                }

                // The schedule moves to round 1 of the chosen series, with false as the third
                // argument.
                scheduleMgr.Next(seriesType, 1, false);
            }

            return re;
        }
        #endregion LEAGUE : POSTSEASON-SIMULATION


        #region Post-Season.
        // Post-Season 경기 시작.
        public static Result OnSend_R_LEAGUE_POSTSEASON_MATCH_START(
            byte playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID)
        {
            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START))
            {
                // When the lock is refused, the start request is not sent.
                // OnRecv_A_LEAGUE_POSTSEASON_MATCH_START releases this lock.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            // Wire order is playType, uniformTID, itemUID, then home TID before away TID, which
            // differs from the parameter order.
            writer.Serialize(playType);                     // 게임 모드. playType.
            writer.Serialize(uniformTID);                   // 유니폼.
            writer.Serialize(itemUID);                      // 아이템 uid.
            writer.Serialize(homeTeamTID);                  // 팀1 uid.
            writer.Serialize(awayTeamTID);                  // 팀2 uid.

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        // Post-Season 경기 시작.
        public static Result OnRecv_A_LEAGUE_POSTSEASON_MATCH_START(PacketRead reader)
        {
            // Reply to the post-season match start. It reads weather, item, team and player data
            // and turns them into a ready match in the schedule's match data manager.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_START);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
                LeagueSeason.ScheduleManager sMgr = leagueMgr.scheduleMgr;
                LeagueSeason.TeamManager tMgr = leagueMgr.teamMgr;

                Match.DataManager dataMgr = sMgr.matchDataMgr;
                // A fresh DataLoader and GameLoader are made on each reply; they only reach the
                // data manager through ApplyMatchData and ApplyGameLoader below.
                Match.DataLoader dataLoader = new Match.DataLoader();
                Match.GameLoader gameLoader = new Match.GameLoader();

                byte playType           = reader.ReadByte();                    // Regular.     0x00
                // The raw play-type byte is mapped through LeagueManager.ConvertByteToPlayType,
                // and the result is used for both the schedule and the game loader.
                Match.PlayType mPlayType = LeagueManager.ConvertByteToPlayType(playType);
                byte fieldType1         = reader.ReadByte();
                // The field type decides which team gets the true flag below: only the team whose
                // side equals fieldType gets true.
                FieldType fieldType     = (FieldType)fieldType1;                // Away(0).     Home(1)..
                // - weather
                int weatherTID          = reader.ReadInt32();                     // Rainy.       비
                int timeTID             = reader.ReadInt32();                     // Afternoon.   오후
                byte temperature        = reader.ReadByte();                    // 온도 25.      온도 25도.
                // Weather, time and temperature go into the data loader. tickCounter is passed to
                // both team readers.
                int tickCounter         = reader.ReadInt32();                   // tick.
                // - evnet
                int items               = reader.ReadInt32();                   // 아이템.
                // items is an item TID; zero or below means no item was used for this match.
                int itemCount           = reader.ReadInt32();                   // 아이템 갯수.
                // Team
                int awayTeamTID         = reader.ReadInt32();                   // Away.        팀 TID
                int homeTeamTID         = reader.ReadInt32();                   // Home.        팀 TID
                int aPlayerCnt          = reader.ReadByte();                    // Away.        선수개수
                // The player counts are single bytes, so each side has at most 255 players.
                int hPlayerCnt          = reader.ReadByte();                    // Home.        선수개수

                // The play type is applied before dataLoader copies sMgr.playStyle and passInning,
                // so those copies see the state set by this call.
                sMgr.ApplyPlayType(mPlayType, mPlayType, Match.PlayStyle.All);
                // 아이템 사용.
                if (0 < items)
                {
                    // One unit of the item is used locally. A null result returns code 1001, and a
                    // remaining count that differs from the server's returns 1002. For example,
                    // the server says 4 left and the local count after use is 4, so setup goes on.
                    ItemBase usedItem = itemMgr.UseItem(items, 1);
                    if (null == usedItem)
                    {
                        return new Result(0, 1001);
                    }
                    if (usedItem.itemCount != itemCount)
                    {
                        return new Result(0, 1002);
                    }
                }

                // The game number comes from the schedule, and the stadium is taken from the home
                // team's TID.
                dataLoader.gameNo = sMgr.GetMatchNo();
                dataLoader.weatherTID = weatherTID;
                dataLoader.timeTID = timeTID;
                dataLoader.temperature = (int)temperature;
                dataLoader.playStyle = sMgr.playStyle;
                dataLoader.passInning = sMgr.passInning;
                dataLoader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTeamTID);
                // Post-season matches are always set up with the designated-hitter rule on and as
                // non-all-star games.
                dataLoader.isWithDH = true;
                dataLoader.isAllStar = false;
                // Start and end innings come from the play-inning table. When there is no row, the
                // match runs from inning 1 to inning 12.
                PlayTypeSettingData playInnings = PlayTypeSettingTBL.GetData(sMgr.playInning);
                dataLoader.startInning = (playInnings == null) ? 1 : playInnings.startInning;
                dataLoader.endInning = (playInnings == null) ? 12 : playInnings.endInning;

                // Away.
                if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.awayTeamData,
                    awayTeamTID, aPlayerCnt, (FieldType.Away == fieldType), tickCounter))
                {
                    // The away team's data failed to load, so the match setup stops with code
                    // 1001. The same failure for the home team gives 1002.
                    return new Result(0, 1001);
                }

                // Home.
                if (!OnRead_LEAGUE_MATCH_TEAM(ref dataLoader.homeTeamData,
                    homeTeamTID, hPlayerCnt, (FieldType.Home == fieldType), tickCounter))
                {
                    return new Result(0, 1002);
                }

                // Match.Player TID 종료 후, 나머지 데이터.
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.awayTeamData.players);
                // Player lists are read after both team headers, away first and then home,
                // matching the order in the stream.
                OnRead_A_MATCH_PLAYER_LIST_LEAGUE(reader, out dataLoader.homeTeamData.players);

                // Match.Initilize.
                gameLoader.playTypeBegin = mPlayType;
                // The game loader starts and stays on the same play type and begins at the start
                // inning taken from the table.
                gameLoader.playType = mPlayType;
                gameLoader.playInning = dataLoader.startInning;
                // If the match data cannot be applied, code 1004 is returned and the game loader
                // is not applied.
                if (!dataLoader.ApplyMatchData(dataMgr))
                {
                    return new Result(0, 1004);
                }
                // The game loader is applied only after the match data, so the data manager
                // already holds both teams.
                dataMgr.ApplyGameLoader(gameLoader);
                // Game.Recordhelper 초기화.
                if (!dataMgr.isQuickPlay)
                {
                    // Player record helpers are built for both sides only when the match is not a
                    // quick play. A failure is logged and paused on, but the reply is still
                    // returned as OK.
                    if (!League.Utility.BuildLeaguePlayerRecords(dataMgr, FieldType.Away) ||
                        !League.Utility.BuildLeaguePlayerRecords(dataMgr, FieldType.Home))
                    {
                        Debug.LogError("!!!--ERROR--!!!");
                        Debug.Break();
                    }
                }
            }

            return re;
        }

        public static Result OnSend_R_LEAGUE_POSTSEASON_MATCH_END()
        {
            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END))
            {
                // When the lock is refused, nothing is sent. The reply handler below releases this
                // lock.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            // The payload of this request is a single byte, always zero.
            writer.Serialize((byte)0);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        // Post-Season 경기 종료.
        /// <summary>
        /// Post-Season 경기 종료.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Result OnRecv_A_LEAGUE_POSTSEASON_MATCH_END(PacketRead reader)
        {
            // Reply to the post-season match end. It reads four bytes and records the result on
            // the schedule in the same order as the regular-season handler.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_MATCH_END);
            WaitingUI.Active(false);

            Result re = new Result(reader);

            if (re.isOK)
            {
                // Payload: group state, series type, result and round, one byte each, in this
                // order.
                byte groupState     = reader.ReadByte();                    // SEASON_STATE.Progress(2)
                byte playSeriesType = reader.ReadByte();                    // Post-Season-Level.(1~4)
                byte result         = reader.ReadByte();                    // 경기결과 DONE(1), 미실행_누락(0)
                byte round          = reader.ReadByte();                    // 포스트시즌 라운드

                LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;
                // The schedule moves to the reported series and round before the result byte is
                // recorded, and the match state is set to Result last.
                scheduleMgr.Next((LeagueSeason.SeriesType)playSeriesType, round, true);
                scheduleMgr.Result(result);

                leagueMgr.OnMatchState(LeagueSeason.MatchState.Result);

                Debug.LogFormat("#Network : League PR MatchEnd {0} {1}", round, playSeriesType);
            }

            return re;
        }
        #endregion Post-Season.


        #region LEAGUE : POSTSEASON-REWARD
        public static Result OnSend_R_LEAGUE_POSTSEASON_REWARD()
        {
            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD))
            {
                // When the lock is refused, nothing is sent. OnRecv_A_LEAGUE_POSTSEASON_REWARD
                // releases this lock.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        // Post-Season 경기.
        public static Result OnRecv_A_LEAGUE_POSTSEASON_REWARD(PacketRead reader)
        {
            // Reply to the post-season reward request. It reads the series type, gold and item
            // TID, then updates the league state.
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_POSTSEASON_REWARD);
            WaitingUI.Active(false);

            Result re = new Result(reader);
            if (re.isOK)
            {
                byte seriesType     = reader.ReadByte();                    // Post-Season Serie type.
                int gold            = reader.ReadInt32();                   // gold.
                int itemTID         = reader.ReadInt32();                   // itemTID

                // The progress state is set to Result before the schedule moves to the reported
                // series at round 0.
                leagueMgr.OnState(LeagueSeason.ProgressState.Result);
                leagueMgr.scheduleMgr.Next((LeagueSeason.SeriesType)seriesType, 0, false);
            }

            return re;
        }
        #endregion LEAGUE : POSTSEASON-REWARD

        #region LEAGUE : END
        public static Result OnSend_R_LEAGUE_END()
        {
            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_END))
            {
                // When the lock is refused, nothing is sent. OnRecv_A_LEAGUE_END releases this
                // lock.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_LEAGUE_END,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        public static Result OnRecv_A_LEAGUE_END(PacketRead reader, out LeagueEndData endData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_END);
            WaitingUI.Active(false);

            // endData stays null unless the reply is OK, so callers must check the Result before
            // using it.
            endData = null;

            Result re = new Result(reader);
            if (re.isOK)
            {
                endData = new LeagueEndData();

                // The series type and league level are read from the stream, then the progress
                // state is set to End.
                endData.seriesType = (LeagueSeason.SeriesType)reader.ReadByte();
                endData.leagueLevel = reader.ReadByte();
                leagueMgr.OnState(LeagueSeason.ProgressState.End);
            }

            return re;
        }
        #endregion LEAGUE : END

        #region LEAGUE : OVERALL
        /// <summary>
        /// 전체 유저의 팀 OVR 합계와 유저의 팀 OVR 합계를 비교하여 최신화
        /// </summary>
        /// <param name="teamOverall"></param>
        /// <returns></returns>
        public static Result OnSend_N_LEAGUE_OVERALL_SYNC(byte teamOverall)
        {
            // The overall sync is an N_ notification, sent without a lock or waiting screen. The
            // team overall goes on the wire as a single byte, so the caller must pass a value from
            // 0 to 255.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_LEAGUE_OVERALL_SYNC,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize(teamOverall);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }
        #endregion LEAGUE : OVERALL

        #region LEAGUE : MAIL
        /// <summary>
        /// 메일 보상 정보 요청
        /// </summary>
        /// <param name="mailIndex">요청 인덱스</param>
        /// <param name="mailCount">요청 개수</param>  
        /// <returns></returns>
        public static Result OnSend_R_MAILITEM_LIST(int mailIndex, int mailCount)
        {
            // OK. locked recv.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_LIST))
            {
                // When the lock is refused, nothing is sent. OnRecv_A_MAILITEM_LIST releases this
                // lock.
                return Result.Locked;
            }
            // OK. ON.
            WaitingUI.Active(true);

            // 패킷 구성.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MAILITEM_LIST,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            // The start index and count are sent as two Int32 values in this order.
            writer.Serialize((Int32)mailIndex);
            writer.Serialize((Int32)mailCount);

            if (!writer.SendPacketEx())
            {
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// 11.6 메일 보상 정보 응답 : 프로토콜 정의서. 20.1.1 버전 기준.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_LIST(PacketRead reader, out MailListData mails)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_LIST);
            WaitingUI.Active(false);

            // mails stays null on an error reply. On success a new MailListData is filled.
            mails = null;

            Result re = new Result(reader);
            if (re.isOK)
            {
                mails = new MailListData();

                // Start index, read count and max mail count are Int32 values. Only maxMailCount
                // is kept, on the result object.
                int startIndex      = reader.ReadInt32();                   // 요청 시작 인덱스. 메일 확인시 정보 유효키.
                int readCount       = reader.ReadInt32();                   // 읽어들여진 갯수.
                int maxMailCount    = reader.ReadInt32();                   // 최대 받는 메일 갯수!
                // The mail count is one byte, so a single reply holds at most 255 mails. A zero
                // count leaves mailDatas as MailListData created it.
                byte callCount      = reader.ReadByte();                    // 메일 개수

                mails.maxMailCount = maxMailCount;

                for (int i = 0; i < callCount; ++i)
                {
                    // Each MailData reads its own record from the reader, so the records must be
                    // read one after another in stream order.
                    MailData mailData = new MailData();
                    mailData.Read(reader);
                    mails.mailDatas.Add(mailData);
                }
            }

            return re;
        }
        #endregion LEAGUE : MAIL
    }
}
#endregion Dev protocol
