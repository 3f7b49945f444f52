/*
 * Implements the client side of the championship tournament protocol and keeps
 * `champMgr.customMode` in step with the server. Request senders follow a fixed sequence: they
 * lock the protocol type with `Packet.Lock`, show `WaitingUI`, then send. The matching answer
 * handler unlocks, hides the UI, builds a `Result` from the reader and parses the payload only
 * when it is OK. Event handlers arrive without a request and write room info, members, the
 * schedule and round start times into the shared `customMode` state. When a match begins, the
 * current match is looked up and the client connects to a second server at an address taken from
 * the packet. Every read is sequential, so each handler must consume fields in exactly the
 * sender's order.
 */
using Championship;
using DataTable;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Match;
using MyClub;
using GameCommon;
using System.Collections.Generic;
using SimpleDebugLog;
using Utility = MyClub.Utility;


namespace Net
{
    public static partial class GProtocol
    {
        #region R_CHAMP_INFO
        /// <summary>
        /// Rebuilds the whole tournament snapshot: room info, members, schedule, round start times,
        /// then lineup and staff groups. If a nested read fails, it returns a `Result` built from
        /// the protocol name and a stage-specific code: 1001 for room info, 1002 for a member, 1003
        /// for a match. In that case any list already cleared stays partly filled and
        /// `isLoadComplete` is not set.
        /// </summary>
        public static Result OnRecv_A_CHAMP_INFO(PacketRead reader)
        {
            // Unlocking and hiding the waiting UI come before the result check, so an error answer
            // still releases the lock for a later request.
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                byte state = reader.ReadByte();
                if (!OnRead_CHAMP_ROOMINFO(reader, champMgr.customMode.roomInfo))
                    return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), (ushort)1001);

                int teamTid = reader.ReadInt32();
                // The uniform and patch values read here feed only the log lines further down, but
                // they must still be read in this order to keep the reader aligned.
                int uniformTid = reader.ReadInt32();
                int uniformEffTid = reader.ReadInt32();
                int uniformEffSec = reader.ReadInt32();
                int patchTid = reader.ReadInt32();
                int patchEffId = reader.ReadInt32();
                int patchEffSec = reader.ReadInt32();

                // Cleared before refilling so a repeated info answer does not stack duplicates.
                // The count is one byte, so at most 255 members are read.
                champMgr.customMode.memberList.Clear();
                byte memberCount = reader.ReadByte();
                for (int i = 0; i < memberCount; ++i)
                {
                    Championship.User nodeIn = null;
                    // On failure the rest of the packet is left unread and the handler returns
                    // code 1002.
                    if (!OnRead_CHAMP_MEMBERINFO(reader, out nodeIn))
                        return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), (ushort)1002);

                    // Seed, round and ready flag follow each member block on the wire, in this
                    // order.
                    nodeIn.seedNo = reader.ReadInt32();
                    nodeIn.roundNo = reader.ReadInt32();
                    // Any nonzero byte counts as ready.
                    nodeIn.isReady = reader.ReadByte() > 0 ? true : false;

                    bool joined = reader.ReadByte() > 0 ? true : false;

                    // Each member is passed to `JoinPlayer` as it is read. The list is sorted
                    // once, after the loop, rather than per insert.
                    champMgr.customMode.JoinPlayer(nodeIn);
                }
                champMgr.customMode.memberList.Sort();

                // The schedule is rebuilt from scratch, unlike the update event, which merges into
                // it.
                champMgr.customMode.schedule.Clear();
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    Championship.RoundMatch match = null;
                    if (!OnRead_CHAMP_MATCHINFO(reader, out match))
                    {
                        return new Result(PROTOCOL_TYPE_CHX.R_CHAMP_INFO.ToString(), (ushort)1003);
                    }
                    // Every match in this answer takes the room's current play state, so they all
                    // share one value.
                    match.playState = champMgr.customMode.roomInfo.GetCurrentPlayState();
                    // True when the local user's seed sits in either slot. For example, with user
                    // seed 5, a match with top 5 and bottom 12 is a user match, while 3 against 12
                    // is not.
                    match.isUserMatch = champMgr.customMode.userInfo.seedNo == match.topSeedNo
                        || champMgr.customMode.userInfo.seedNo == match.botSeedNo;

                    champMgr.customMode.AddMatch(match);
                }

                // Round start times are sent as OLE Automation doubles: the whole part counts days
                // and the fraction is the time of day, so a value ending in .5 converts to noon.
                champMgr.customMode.roomInfo.roundStartTimes.Clear();
                byte roundCnt = reader.ReadByte();
                for (int i = 0; i < roundCnt; ++i)
                {
                    int roundNo = reader.ReadInt32();
                    double roundStartTime = reader.ReadDouble();
                    champMgr.customMode.roomInfo.roundStartTimes.Add(roundNo, System.DateTime.FromOADate(roundStartTime));
                }


                // These values only go to the debug log. Nothing in `customMode` is updated from
                // them.
                Debug.Log(string.Format("{1}:{0}", uniformTid, "uniformTID"));
                Debug.Log(string.Format("{1}:{0}", uniformEffTid, "uniformEffectTID"));
                Debug.Log(string.Format("{1}:{0}", uniformEffSec, "uniformSeconds"));
                Debug.Log(string.Format("{1}:{0}", patchTid, "patchTID"));
                Debug.Log(string.Format("{1}:{0}", patchEffId, "patchEffectTID"));
                Debug.Log(string.Format("{1}:{0}", patchEffSec, "patchSeconds"));

                // Lineup group: each card entry has a fixed layout of IDs, one-byte condition,
                // level and line type, 21 stat bytes and three skill IDs. It is read in full to
                // keep the reader aligned, and it is only logged.
                int grpCnt = reader.ReadByte();
                for(int i = 0; i < grpCnt; i++)
                {
                    int cardTid = reader.ReadInt32();
                    int condTid = reader.ReadInt32();
                    int condAp = reader.ReadByte();
                    int lvCurr = reader.ReadByte();
                    int lineType = reader.ReadByte();

                    int totalAddStat = 0;
                    // The 21 status bytes are summed for the log line. Each is 0–255, so
                    // `totalAddStat` ranges from 0 to 5355.
                    for (int j = 0; j < 21; ++j)
                    {
                        // 스테이터스 수치 
                        totalAddStat += (int)reader.ReadByte();
                    }

                    int skillTid1 = reader.ReadInt32();
                    int skillTid2 = reader.ReadInt32();
                    int skillTid3 = reader.ReadInt32();

                    Debug.Log(string.Format("cardTID:{0} Lineup:[P:{1} I:{2}] ConditionTID:{3}({4}) totalAddStat:{5} Skill[{6},{7},{8}]"
                                            , cardTid, lineType, lvCurr, condTid, condAp, totalAddStat, skillTid1, skillTid2, skillTid3));
                }

                // Staff group: an entry with `posType` 0 sets `staffFaceTid`. If several such
                // entries come, the last one wins, and if none come it stays 0.
                int staffFaceTid = 0;
                grpCnt = reader.ReadByte();
                for (int i = 0; i < grpCnt; i++)
                {
                    int posType = reader.ReadByte();
                    int cardTid = reader.ReadInt32();
                    int posState = reader.ReadByte();
                    int expiredTime = reader.ReadInt32();
 
                    if(posType == 0)
                    {
                        staffFaceTid = cardTid;
                    }

                    Debug.Log(string.Format("Staff Type:{0} TID:{1} Expire:{2}", posType, cardTid, expiredTime));
                }

                // Set only after every block has been parsed, so it signals that the snapshot is
                // complete. Early error returns leave it unchanged.
                champMgr.customMode.roomInfo.isLoadComplete = true;
            }

            return result;
        }
        #endregion

        #region R_CHAMP_STARTTIME_REDUCTION
        /// <summary>
        /// If a request of this type is already in flight, `Packet.Lock` fails and `Result.Locked`
        /// is returned before any UI is shown. Otherwise an empty packet is sent and the answer
        /// handler releases the lock.
        /// </summary>
        public static Result OnSend_R_CHAMP_STARTTIME_REDUCTION()
        {
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Only releases the lock and the UI. The new remaining time itself arrives through the
        /// event handler below.
        /// </summary>
        public static Result OnRecv_A_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_STARTTIME_REDUCTION);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
            }
            return result;
        }

        /// <summary>
        /// Stores the new remaining seconds. While the room is in `Wait`, it also recomputes
        /// `joinBlockSec` by subtracting the table's enter-wait time, in minutes, converted to
        /// seconds. For example, 600 remaining seconds with a table value of 5 gives 600 − 300 =
        /// 300.
        /// </summary>
        public static void OnRecv_E_CHAMP_STARTTIME_REDUCTION(PacketRead reader)
        {
            int remainSec = reader.ReadInt32();
            champMgr.customMode.roomInfo.roundRemainSec = remainSec;

            if (champMgr.customMode.roomInfo.champState == ChampState.Wait)
            {
                champMgr.customMode.roomInfo.joinBlockSec = remainSec
                    - (ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomStartEnterWaitTime) * 60);
            }
        }
        #endregion

        #region R_CHAMP_QUIT
        /// <summary>
        /// Sends an empty quit request under the same lock-and-wait pattern as the other requests.
        /// </summary>
        public static Result OnSend_R_CHAMP_QUIT()
        {
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success the returned item ID and count are only logged; no client state changes here.
        /// </summary>
        public static Result OnRecv_A_CHAMP_QUIT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_QUIT);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int getItemTID = reader.ReadInt32();
                int getItemCount = reader.ReadInt32();

                Debug.Log(string.Format("OnRecv_A_CHAMP_QUIT. Item:{0}({1})", getItemTID, getItemCount));
            }

            return result;
        }

        public static void OnRecv_E_CHAMP_QUIT(PacketRead reader)
        {
            int realMemberCount = reader.ReadInt32();
        }

        #endregion

        #region E_CHAMP_TOURNAMENT_START
        /// <summary>
        /// Sets round number, remaining seconds and state, checks the entry TID, refreshes member
        /// round and seed by account ID, rebuilds the schedule, and records the start time for the
        /// new round. Unlike the info answer, a match whose read fails is skipped instead of ending
        /// the handler.
        /// </summary>
        public static Result OnRecv_E_CHAMP_TOURNAMENT_START(PacketRead reader)
        {
            champMgr.customMode.roomInfo.roundNo = reader.ReadInt32();
            champMgr.customMode.roomInfo.roundRemainSec = reader.ReadInt32();
            champMgr.customMode.roomInfo.champState = (ChampState)reader.ReadByte();
            var champTID = reader.ReadInt32();

            // When the server's tournament TID differs from the room's entry,
            // `EntryOptionDownGrade` is called with the new TID.
            if (champMgr.customMode.roomInfo.entryData.TID != champTID)
            {
                if (champMgr.customMode.roomInfo.EntryOptionDownGrade(champTID))
                {
                }
                else
                {
                }
            }

            byte memberCount = reader.ReadByte();
            for (int i = 0; i < memberCount; ++i)
            {
                int accountID = reader.ReadInt32();
                int roundNo = reader.ReadInt32();
                int seedNo = reader.ReadInt32();
                // Members are matched by account ID. Unknown accounts are skipped, but their three
                // fields have already been consumed, so the reader stays aligned.
                Championship.User user = champMgr.customMode.memberList.Find(accountID);
                if (user != null)
                {
                    user.roundNo = roundNo;
                    user.seedNo = seedNo;
                }
            }

            champMgr.customMode.schedule.Clear();
            byte count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                Championship.RoundMatch match = null;
                if (OnRead_CHAMP_MATCHINFO(reader, out match))
                {
                    match.playState = champMgr.customMode.roomInfo.GetCurrentPlayState();
                    match.isUserMatch = champMgr.customMode.userInfo.seedNo == match.topSeedNo ||
                        champMgr.customMode.userInfo.seedNo == match.botSeedNo;
                    champMgr.customMode.AddMatch(match);
                }
            }
            // Sorted once after all matches are added, since `AddMatch` is called in packet order.
            champMgr.customMode.schedule.Sort();

            double roundStartTime = reader.ReadDouble();
            // Uses the indexer, so the entry for the round read at the top is added or overwritten
            // rather than failing on an existing key.
            champMgr.customMode.roomInfo.roundStartTimes[champMgr.customMode.roomInfo.roundNo] = System.DateTime.FromOADate(roundStartTime);
            return Result.OK;
        }
        #endregion

        #region E_CHAMP_TOURNAMENT_UPDATE
        /// <summary>
        /// Merges a partial update into the existing state rather than rebuilding it. Members are
        /// refreshed by account ID, matches are added or copied by round and match number, and the
        /// round's start time is replaced.
        /// </summary>
        public static Result OnRecv_E_CHAMP_TOURNAMENT_UPDATE(PacketRead reader)
        {
            int beforeRoundNo = 0;
            beforeRoundNo = reader.ReadInt32();
            // Compared before `roundNo` is overwritten, so the `ChampRoundUpdate` setting is
            // raised only when the server's round differs from the stored one.
            if (beforeRoundNo != champMgr.customMode.roomInfo.roundNo)
            {
                GameSetting.UpdateSetting(SettingType.ChampRoundUpdate, true);
            }
            champMgr.customMode.roomInfo.roundNo = beforeRoundNo;

            champMgr.customMode.roomInfo.roundRemainSec = reader.ReadInt32();

            byte memberCount = reader.ReadByte();
            for (int i = 0; i < memberCount; ++i)
            {
                int accountID = reader.ReadInt32();
                int roundNo = reader.ReadInt32();
                int seedNo = reader.ReadInt32();
                Championship.User user = champMgr.customMode.memberList.Find(accountID);
                if (user != null)
                {
                    user.roundNo = roundNo;
                    user.seedNo = seedNo;
                }
            }

            // The schedule is not cleared here. Each match read either joins the schedule or is
            // matched to an existing entry.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                Championship.RoundMatch match = null;
                if (OnRead_CHAMP_MATCHINFO(reader, out match))
                {
                    // Unlike the start and info handlers, `playState` is not assigned to matches
                    // read here.
                    match.isUserMatch = champMgr.customMode.userInfo.seedNo == match.topSeedNo ||
                        champMgr.customMode.userInfo.seedNo == match.botSeedNo;

                    // Existing matches are keyed by the pair (`roundNo`, `matchNo`).
                    Championship.RoundMatch existMatch = champMgr.customMode.schedule.FindMatch(match.roundNo, match.matchNo);
                    if (existMatch == null)
                    {
                        champMgr.customMode.AddMatch(match);
                    }
                    else
                    {
                        // When an entry already exists, `existMatch.CopyTo(match)` is called and
                        // no second entry is added for that round and match number.
                        existMatch.CopyTo(match);
                    }
                }
            }
            champMgr.customMode.schedule.Sort();

            double roundStartTime = reader.ReadDouble();
            // Keyed by the round number read at the top of the handler, replacing any earlier time
            // for it.
            champMgr.customMode.roomInfo.roundStartTimes[beforeRoundNo] = System.DateTime.FromOADate(roundStartTime);

            return Result.OK;
        }
        #endregion

        #region E_CHAMP_TOURNAMENT_END
        public static Result OnRecv_E_CHAMP_TOURNAMENT_END(PacketRead reader)
        {
            var tournamentState = reader.ReadByte();
            return Result.OK;
        }
        #endregion

        #region R_CHAMP_TOURNAMENT_REWARD
        /// <summary>
        /// Requests the tournament reward with an empty packet under the same lock-and-wait
        /// pattern.
        /// </summary>
        public static Result OnSend_R_CHAMP_TOURNAMENT_REWARD()
        {
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// `reward` stays null unless the result is OK. The payload is the user's round and reward
        /// item and count, then a winner block and a runner-up block. Each block is member info
        /// followed by win, draw and lose counts.
        /// </summary>
        public static Result OnRecv_A_CHAMP_TOURNAMENT_REWARD(PacketRead reader, out TournamentReward reward)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_TOURNAMENT_REWARD);
            WaitingUI.Active(false);

            reward = null;
            Result result = new Result(reader);
            if (result.isOK)
            {
                reward = new TournamentReward();
                reward.userRoundNo = reader.ReadInt32();
                reward.rewardItemTID = reader.ReadInt32();
                reward.rewardCount = reader.ReadInt32();

                int champTID = reader.ReadInt32();
                int winCount = reader.ReadInt32();
                int drawCount = reader.ReadInt32();


                // Winner and runner-up each use the shared member reader, followed by three counts
                // written directly into `winnerRec` and `secondRec`.
                OnRead_CHAMP_MEMBERINFO(reader, out reward.winner);
                reward.winnerRec.winCount = reader.ReadInt32();
                reward.winnerRec.drawCount = reader.ReadInt32();
                reward.winnerRec.loseCount = reader.ReadInt32();

                OnRead_CHAMP_MEMBERINFO(reader, out reward.second);
                reward.secondRec.winCount = reader.ReadInt32();
                reward.secondRec.drawCount = reader.ReadInt32();
                reward.secondRec.loseCount = reader.ReadInt32();
            }

            return result;
        }
        #endregion

        #region R_CHAMP_MATCH_START
        /// <summary>
        /// The ready flag is sent as a single byte, 1 for true and 0 for false.
        /// </summary>
        public static Result OnSend_R_CHAMP_MATCH_START(bool isReady)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)(isReady ? 1 : 0));
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success the ready state echoed by the server is stored on the local user. A byte
        /// above zero means ready.
        /// </summary>
        public static Result OnRecv_A_CHAMP_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_START);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                champMgr.customMode.userInfo.isReady = reader.ReadByte() > 0 ? true : false;
            }

            return result;
        }

        /// <summary>
        /// Sets another member's ready flag. If the account is not in the member list, it returns
        /// code 1001 and nothing changes.
        /// </summary>
        public static Result OnRecv_E_CHAMP_CHAMGE_READY_STATE(PacketRead reader)
        {
            int accountID = reader.ReadInt32();
            bool state = reader.ReadByte() > 0 ? true : false;

            Championship.User user = champMgr.customMode.memberList.Find(accountID);
            if (user == null)
            {
                return new Result(PROTOCOL_TYPE_CHX.E_CHAMP_CHAMGE_READY_STATE.ToString(), (ushort)1001);
            }
            user.isReady = state;

            return Result.OK;
        }
        #endregion

        #region N_CHAMP_SCENE_OUT
        /// <summary>
        /// Sent without `Packet.Lock` or `WaitingUI`, so each call sends a packet and no answer
        /// handler releases anything.
        /// </summary>
        public static Result OnSend_N_CHAMP_SCENE_OUT()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.N_CHAMP_SCENE_OUT, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }
        #endregion

        #region R_CHAMP_MATCH_CONTINUE
        /// <summary>
        /// Sends an empty request under the lock-and-wait pattern; no payload bytes are written.
        /// </summary>
        public static Result OnSend_R_CHAMP_MATCH_CONTINUE(bool isReady)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success it reads the match ID and server address, then requires `userInfo` and a
        /// current-round match for the user's seed. Only then does it update the server address and
        /// connect with `OnAConnectResult_Champ` as the callback. The error codes 1002 and 1003 are
        /// built with the `E_MATCH_MATCHING_CHAMP` name.
        /// </summary>
        public static Result OnRecv_A_CHAMP_MATCH_CONTINUE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_MATCH_CONTINUE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                champMgr.customMode.matchID = reader.ReadUInt32();
                string ip = reader.ReadStringA();
                // The port is read as a signed 16-bit value and cast to `ushort`, which keeps its
                // bit pattern. For example, a wire value of −25536 becomes port 40000.
                ushort port = (ushort)reader.ReadInt16();

                // Checked before the schedule lookup, because the lookup dereferences
                // `userInfo.seedNo`.
                if (champMgr.customMode.userInfo == null)
                {
                    return new Result(PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP.ToString(), (ushort)1002);
                }

                champMgr.customMode.currMatch = champMgr.customMode.schedule.FindUserMatch(champMgr.customMode.userInfo.seedNo, champMgr.customMode.curRoundNo);
                if (champMgr.customMode.currMatch == null)
                {
                    return new Result(PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP.ToString(), (ushort)1003);
                }

                netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, (ushort)port);
                netMgr.ConnectToServerEx(OnAConnectResult_Champ, SERVER_TYPE.ASERVER);
            }
            return result;
        }
        #endregion

        #region E_MATCH_MATCHING_CHAMP
        /// <summary>
        /// An unrequested match-found event. The current match is looked up by the away seed in the
        /// current round, marked `Playing`, and the client connects to the address given. If no
        /// match is found, it returns code 1003 before connecting.
        /// </summary>
        public static Result OnRecv_E_MATCH_MATCHING_CHAMP(PacketRead reader)
        {
            champMgr.customMode.matchID = reader.ReadUInt32();
            int awaySeedNo = (int)reader.ReadInt32();
            int homeSeedNo = (int)reader.ReadInt32();
            string ip = reader.ReadStringA();
            ushort port = (ushort)reader.ReadInt16();

            champMgr.customMode.currMatch = champMgr.customMode.schedule.FindUserMatch(awaySeedNo, champMgr.customMode.curRoundNo);
            if (champMgr.customMode.currMatch == null)
            {
                return new Result(PROTOCOL_TYPE_CHX.E_MATCH_MATCHING_CHAMP.ToString(), (ushort)1003);
            }
            champMgr.customMode.currMatch.matchState = MatchState.Playing;

            netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ip, (ushort)port);
            netMgr.ConnectToServerEx(OnAConnectResult_Champ, SERVER_TYPE.ASERVER);

            return Result.OK;
        }
        #endregion

        #region E_CHAMP_MATCH_RESULT
        /// <summary>
        /// Applies a finished match's result and draw record, then places the winner into its slot
        /// in the next-round match.
        /// </summary>
        public static Result OnRecv_E_CHAMP_MATCH_RESULT(PacketRead reader)
        {
            int roundNo = reader.ReadInt32();
            int matchNo = reader.ReadInt32();
            int winSeedNo = reader.ReadInt32();
            int loseSeedNo = reader.ReadInt32();

            int drawType = reader.ReadByte();
            short basePoint = reader.ReadInt16();
            short goalPoint = reader.ReadInt16();

            int gameNo = reader.ReadInt16();
            int score = reader.ReadInt16();

            // If the match is missing, its fields have still been read, so the next-match fields
            // that follow are read from the right offset.
            Championship.RoundMatch getMatch = champMgr.customMode.schedule.FindMatch(roundNo, matchNo);
            if (getMatch != null)
            {
                getMatch.ApplyResult(winSeedNo, basePoint, goalPoint);
                getMatch.ApplyDraw((DrawRecType)drawType, gameNo, score);
            }
            int nextRoundNo = reader.ReadInt32();
            int nextMatchNo = reader.ReadInt32();
            int nextMatchPos = (int)reader.ReadByte();
            Championship.RoundMatch nextMatch = champMgr.customMode.schedule.FindMatch(nextRoundNo, nextMatchNo);
            if (nextMatch != null)
            {
                // Slot 0 is the top seed and any other value is the bottom. For example, winner
                // seed 7 with position 1 sets `botSeedNo` to 7.
                if (nextMatchPos == 0) nextMatch.topSeedNo = winSeedNo;
                else nextMatch.botSeedNo = winSeedNo;
            }
            // Only the winner's round advances. A losing local user keeps their current `roundNo`.
            if (winSeedNo == champMgr.customMode.userInfo.seedNo)
                champMgr.customMode.userInfo.roundNo = nextRoundNo;
            return Result.OK;
        }
        #endregion


        /**            친선            **/
        #region R_CHAMP_INVITE

        public static Result OnSend_R_CHAMP_INVITE(int FriendIndex)
        {
            // Takes the lock but does not show `WaitingUI`. The friend index is sent as a 4-byte
            // integer.
            if (!Packet.Lock(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE))
                return Result.Locked;

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE, PACKET_ENCRYPT_TYPE.pET_NONE);

            writer.Serialize(FriendIndex);

            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }


        /// <summary>
        /// Despite its name, this handles the invite answer: it unlocks, hides the waiting UI, and
        /// yields the user index only when the result is OK, otherwise 0.
        /// </summary>
        public static Result OnSend_A_CHAMP_INVITE(PacketRead reader, out int sendUserIndex)
        {
            sendUserIndex = 0;
            Packet.Unlock(PROTOCOL_TYPE_CHX.R_CHAMP_INVITE);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                sendUserIndex = reader.ReadInt32();
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Reads the inviter's friend data and the room info into fresh objects, then shows an
        /// invite prompt. The callback captures `ChampInfo`. On OK it sends the answer and then a
        /// join request with that room's ID and password. On Cancel it sends only the answer. If
        /// the `QuickMatchManager` singleton is null, nothing is sent.
        /// </summary>
        public static void OnRecv_E_CHAMP_INVITE(PacketRead reader)
        {
            FriendBase basic = new FriendBase();
            Championship.RoomInfo ChampInfo = new Championship.RoomInfo();
            OnRead_FRIEND_BASE(reader, basic);
            OnRead_CHAMP_ROOMINFO(reader, ChampInfo);
            AlarmBoxUI.OnFriendInvite(basic.accountName, ChampInfo.roomName, (id) =>
            {
                QuickMatchManager manager = Singleton<QuickMatchManager>.Inst;
                if (manager == null) return;
                if (id == AlarmBox.ButtonID.Ok)
                {
                    OnSend_N_CHAMP_INVITE_ANSWER();
                    GProtocol.OnSend_R_CHAMP_JOININFO(ChampInfo.roomID, ChampInfo.password);

                }
                if (id == AlarmBox.ButtonID.Cancel)
                {
                    OnSend_N_CHAMP_INVITE_ANSWER();
                }
            });
        }
        public static void OnSend_N_CHAMP_INVITE_ANSWER()
        {
            // Uses `PROTOCOL_TYPE` and `SendPacketEx` rather than the `_CHX` types and
            // `SendPacketChx` used elsewhere in this class.
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHAMP_INVITE_ANSWER, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.SendPacketEx(false);
        }

        /// <summary>
        /// The `Result` comes from the reader, and the user index is read only when it is OK.
        /// </summary>
        public static Result OnRecv_E_CHAMP_INVITE_FAIL(PacketRead reader, out int sendUserIndex)
        {
            sendUserIndex = 0;
            Result result = new Result(reader);
            if (result.isOK)
            {
                sendUserIndex = reader.ReadInt32();
            }

            return result;
        }

        /// <summary>
        /// Despite its name, this sends an empty `N_CHAMP_TEST_FORCE_REGIST` packet and reads
        /// nothing.
        /// </summary>
        public static void OnRecv_N_CHAMP_TEST_FORCE_REGIST()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.N_CHAMP_TEST_FORCE_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.SendPacketChx(false);
        }




        /// <summary>
        /// `type` is narrowed to one byte, so values above 255 wrap. For example, 300 is sent as
        /// 44.
        /// </summary>
        public static Result OnSend_R_CHAMP_TEST(int type)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE_CHX.R_CHAMP_TEST, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)type);
            bool send = writer.SendPacketChx(false);
            if (!send)
                return Result.Failed;

            return Result.OK;
        }
        public static Result OnRecv_A_CHAMP_TEST(PacketRead reader)
        {
            Result result = new Result(reader);
            if (result.isOK)
            {
            }

            return result;
        }

        #region E_NETOWRK_MATCH_ENTER
        /// <summary>
        /// Builds a `DataLoader` and a `GameLoader` from one long, fixed-order packet and applies
        /// them to `customMode.matchMgr`. The order is header, away team, home team, both player
        /// lists, change logs, season records, staff, recent records, play pattern and game
        /// situation. Head coach and uniform effects are applied only after every read has
        /// finished.
        /// </summary>
        public static Result OnRecv_E_NETOWRKMATCH_MATCH_ENTER_CHAMP(PacketRead reader)
        {
            Match.DataManager dataMgr = champMgr.customMode.matchMgr;
            Match.DataLoader dataLoader = new Match.DataLoader();
            Match.GameLoader gameLoader = new Match.GameLoader();

            byte mode = reader.ReadByte();
            byte ruleType = reader.ReadByte();
            byte playRule = reader.ReadByte();
            byte playType = reader.ReadByte();
            byte pitching = reader.ReadByte();
            int stadiumTID = reader.ReadInt32();
            int weatherTID = reader.ReadInt32();
            int timeTID = reader.ReadInt32();

            byte isBPM = reader.ReadByte();
            byte cheatMode = reader.ReadByte();
            byte playInning = reader.ReadByte();
            byte allCardOpen = reader.ReadByte();
            byte playTargetType = reader.ReadByte();
            gameLoader.isNetMode = true;
            gameLoader.playType = (PlayType)playType;
            gameLoader.playInning = playInning;

            // The game number comes from `customMode.curRoundOf`, not from the packet.
            dataLoader.gameNo = champMgr.customMode.curRoundOf;
            dataLoader.gameRule = BallCountRule.Normal;
            dataLoader.stadiumTID = stadiumTID;
            dataLoader.weatherTID = weatherTID;
            dataLoader.timeTID = timeTID;

            PlayTypeSettingData getPlayType = null;
            // Only `playRule` values 1, 4, 9 and 0 map to a row. Any other value leaves
            // `getPlayType` null, so the inning range and tie-break flag keep their loader
            // defaults.
            switch (playRule)
            {
                case 1:
                    getPlayType = PlayTypeSettingTBL.GetData(PlayRuleType.Inning1);
                    break;
                case 4:
                    getPlayType = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4);
                    break;
                case 9:
                    getPlayType = PlayTypeSettingTBL.GetData(PlayRuleType.Inning9);
                    break;
                case 0:
                    getPlayType = PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking);
                    break;
            }

            if (getPlayType != null)
            {
                dataLoader.startInning = getPlayType.startInning;
                dataLoader.endInning = getPlayType.endInning;
                // Tie-breaking is set only when the chosen row's rule type is `TieBreaking`, that
                // is, for `playRule` 0.
                dataLoader.isTieBreaking = (getPlayType.playRuleType == PlayRuleType.TieBreaking);
            }

            // The module type is set on the data manager before any match data is applied to it.
            dataMgr.SetModuleType(PlayModuleType.NetPlay);

            //Away
            dataLoader.awayTeamData.userID = reader.ReadInt32();
            dataLoader.awayTeamData.teamName = reader.ReadString();
            dataLoader.awayTeamData.teamTID = reader.ReadInt32();
            dataLoader.awayTeamData.teamUniformTID = reader.ReadInt32();
            int awayTranUniformTID = reader.ReadInt32();
            int awayTranUniformEffectTID = reader.ReadInt32();
            int awayTranUniformSecond = reader.ReadInt32();
            dataLoader.awayTeamData.emblemTID = reader.ReadInt32();
            dataLoader.awayTeamData.countryCode = reader.ReadByte();
            // Compared against the class-level `userInfo.accountID`, so exactly which side belongs
            // to this client depends on that account.
            dataLoader.awayTeamData.isUserTeam = dataLoader.awayTeamData.userID == userInfo.accountID;
            dataLoader.awayTeamData.starter = reader.ReadByte();
            int awayExtraType = reader.ReadByte();
            int awayExtraValue1 = reader.ReadInt32();
            int awayExtraValue2 = reader.ReadInt32();
            // A uniform TID of 0 falls back to the team table's default uniform. If the team has
            // no row, it stays 0.
            if (dataLoader.awayTeamData.teamUniformTID == 0)
            {
                TeamListData awayTeamList = TeamListTBL.GetData(dataLoader.awayTeamData.teamTID);
                if (awayTeamList != null)
                    dataLoader.awayTeamData.teamUniformTID = awayTeamList.teamUniform;
            }

            // Home
            dataLoader.homeTeamData.userID = reader.ReadInt32();
            dataLoader.homeTeamData.teamName = reader.ReadString();
            dataLoader.homeTeamData.teamTID = reader.ReadInt32();
            dataLoader.homeTeamData.teamUniformTID = reader.ReadInt32();
            int homeTranUniformTID = reader.ReadInt32();
            int homeTranUniformEffectTID = reader.ReadInt32();
            int homeTranUniformSecond = reader.ReadInt32();
            dataLoader.homeTeamData.emblemTID = reader.ReadInt32();
            dataLoader.homeTeamData.countryCode = reader.ReadByte();
            dataLoader.homeTeamData.isUserTeam = dataLoader.homeTeamData.userID == userInfo.accountID;
            dataLoader.homeTeamData.starter = reader.ReadByte();
            int homeExtraType = reader.ReadByte();
            int homeExtraValue1 = reader.ReadInt32();
            int homeExtraValue2 = reader.ReadInt32();
            if (dataLoader.homeTeamData.teamUniformTID == 0)
            {
                TeamListData homeTeamList = TeamListTBL.GetData(dataLoader.homeTeamData.teamTID);
                if (homeTeamList != null)
                    dataLoader.homeTeamData.teamUniformTID = homeTeamList.teamUniform;
            }

            // Away/Home Player List
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.awayTeamData.players);
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.homeTeamData.players);

            // Away/Home Player Change Log
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);

            // Away/Home Season Player Record
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, dataLoader.awayTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Away, dataLoader.awayTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, dataLoader.homeTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, dataLoader.homeTeamData.players, ref gameLoader);

            int awayHeadCoachTid = 0;
            int homeHeadCoachTid = 0;
            // Each side's head coach TID is returned by reference and stays 0 if the staff block
            // sets none.
            OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachTid);
            OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachTid);

            // Away/Home Team Recent Record
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.awayRecord);
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.homeRecord);

            gameLoader.awayTeamInfo.userID = dataLoader.awayTeamData.userID;
            gameLoader.awayTeamInfo.teamTID = dataLoader.awayTeamData.teamTID;

            gameLoader.homeTeamInfo.userID = dataLoader.homeTeamData.userID;
            gameLoader.homeTeamInfo.teamTID = dataLoader.homeTeamData.teamTID;
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);

            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

            // Head coach and transformed uniform and effect TIDs are applied to each side's player
            // list only after all reads are done, so the lists are complete.
            Utility.OnActiveHeadCoach(awayHeadCoachTid, ref dataLoader.awayTeamData.players);
            Utility.OnActiveEquip(awayTranUniformTID, ref dataLoader.awayTeamData.players);
            Utility.OnActiveEquip(awayTranUniformEffectTID, ref dataLoader.awayTeamData.players);
            Utility.OnActiveHeadCoach(homeHeadCoachTid, ref dataLoader.homeTeamData.players);
            Utility.OnActiveEquip(homeTranUniformTID, ref dataLoader.homeTeamData.players);
            Utility.OnActiveEquip(homeTranUniformEffectTID, ref dataLoader.homeTeamData.players);

            // `ApplyGameLoader` runs only when `ApplyMatchData` succeeds, yet the handler returns
            // OK either way.
            if (dataLoader.ApplyMatchData(dataMgr))
                dataMgr.ApplyGameLoader(gameLoader);

            return Result.OK;
        }
        #endregion
    }
}
