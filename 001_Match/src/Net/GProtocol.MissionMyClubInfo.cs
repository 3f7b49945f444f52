/*
 * Reads and writes the client's side of a binary packet protocol. OnSend methods build a
 * PacketWriter for one protocol type and send it. OnRecv and OnRead methods consume a PacketRead
 * in the exact field order the server writes, so every read must stay in step or every later field
 * is misparsed. A request and its reply share a per-protocol lock and the waiting overlay: the
 * send takes the lock and shows the overlay, and the matching receive releases both before it
 * parses the result code. Parsed values go into shared managers such as the mission manager, user
 * info and the MyClub manager, or back to the caller through out parameters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Constants;
using Match;

namespace Net {
    public static partial class GProtocol {
        #region Normal
        /// <summary>
        /// Unlike the request methods below, this takes no lock and shows no waiting overlay; a
        /// false from SendPacketEx is the only path to Failed.
        /// </summary>
        public static Result OnSend_N_ACCOUNT_INGAME_QUIT() {
            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.N_ACCOUNT_INGAME_QUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }
        #endregion

        #region Normal - Match
        /// <summary>
        /// Consumes a 13-byte header (three Int32 and one byte), then two team blocks with an
        /// identical layout. Nothing here can report failure, so the result is always OK.
        /// </summary>
        public static Result OnRead_MATCH_GAME_INFO(PacketRead reader) {
            int gameNo = reader.ReadInt32();
            int gameMode = reader.ReadInt32();
            int challengeTID = reader.ReadInt32();
            byte gameTemplateTID = reader.ReadByte();

            // The two team blocks come back to back with no count or separator, so both calls must
            // stay, and in this order.
            OnRead_MATCH_GAME_TEAMINFO(reader);
            OnRead_MATCH_GAME_TEAMINFO(reader);

            return Result.OK;
        }

        /// <summary>
        /// Reads one team block: a fixed run of account and team fields, then four nested sections
        /// whose order is set by the stream. The player list produced by the match-player reader is
        /// handed to both season-record reads, so that list must be read before them.
        /// </summary>
        public static Result OnRead_MATCH_GAME_TEAMINFO(PacketRead reader) {
            int accountID = reader.ReadInt32();
            string accountName = reader.ReadString();
            int accountLevel = reader.ReadInt32();
            int accountExp = reader.ReadInt32();
            int favoriteClubTID = reader.ReadInt32();
            int teamTID = reader.ReadInt32();
            int nationTID = reader.ReadInt32();
            int fieldTypeTID = reader.ReadInt32();
            byte stadiumWeather = reader.ReadByte();
            byte attackHalf = reader.ReadByte();
            // Attendance is the only 64-bit field in this header; the two fields before it are
            // single bytes and the rest are Int32.
            long attendance = reader.ReadInt64();
            int score = reader.ReadInt32();
            int teamRunPoint = reader.ReadInt32();
            int teamHitCount = reader.ReadInt32();
            int teamHomeRunCount = reader.ReadInt32();
            int teamStrikeCount = reader.ReadInt32();
            int teamErrorCount = reader.ReadInt32();
            List<Match.xPlayerData> lstRecord;

            // These locals exist only for this call, to give the nested readers the ref and out
            // targets they require.
            List<Match.xTeamRecentRecord> lstRecentRecord = new List<Match.xTeamRecentRecord>();
            GameLoader tmpGameData = new GameLoader();

            int staffAbility = 0;
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref lstRecentRecord);
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out lstRecord);
            OnRead_A_STAFF_MYCLUB(reader, ref staffAbility);
            // Season records are read twice against the home side and the same player list, first
            // with false and then with true. Swapping the calls would swap which section each flag
            // parses.
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, lstRecord, ref tmpGameData);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, lstRecord, ref tmpGameData);

            return Result.OK;
        }

        /// <summary>
        /// Reads a snapshot of a running game. The stream holds fixed count fields, three
        /// value/inherit Int32 pairs, a gauge list, and then a fixed sequence of nested sections.
        /// Any change in the server layout shifts every read after it.
        /// </summary>
        public static Result OnRead_MATCH_GAME_SYNC(PacketRead reader) {
            int gameNo = reader.ReadInt32();
            int inningType = reader.ReadInt32();
            int inningNumber = reader.ReadInt32();
            byte inningState = reader.ReadByte();
            byte strikeCount = reader.ReadByte();
            short pitchCount = reader.ReadInt16();
            byte batterOutCount = reader.ReadByte();
            byte out1Count = reader.ReadByte();
            byte out2Count = reader.ReadByte();
            int pitcherBallCount = reader.ReadInt32();
            int pitcherStrikeCount = reader.ReadInt32();
            byte pitcherStaminaGaugePoint = reader.ReadByte();
            byte pitcherStaminaBeforeGamePoint = reader.ReadByte();
            byte pitcherStaminaInGamePoint = reader.ReadByte();
            byte moved = reader.ReadByte();
            // There are exactly three pairs of 8 bytes each, with no length prefix.
            for (int i = 0; i < 3; ++i) {
                int value = reader.ReadInt32();
                int inherit = reader.ReadInt32();
            }
            // The length prefix is a signed 16-bit value, and each entry is 4 bytes (two bytes and
            // a UInt16). A length of zero or below skips the loop, so no entry bytes are read.
            Int16 ownBonusGaugeLength = reader.ReadInt16();
            for (int count = 0; count < ownBonusGaugeLength; count++) {
                byte targetID = reader.ReadByte();
                byte activeType = reader.ReadByte();
                ushort gaugeValue = reader.ReadUInt16();
            }

            // These scratch objects exist only to receive the out and ref results of the nested
            // readers below.
            List<Match.xTeamRecentRecord> lstRecentRecord = new List<Match.xTeamRecentRecord>();
            GameLoader tmpGameData = new GameLoader();
            Match.xTeamLoadInfo tmpTeamInfo = new Match.xTeamLoadInfo();

            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out tmpGameData.gameSituation);
            // The stream holds two independent player-sync lists in a row, each with its own count
            // byte.
            OnRead_A_MATCH_PLAYER_SYNC(reader);
            OnRead_A_MATCH_PLAYER_SYNC(reader);
            // Within each record kind the order alternates away then home, rather than grouping by
            // team; the out targets here must follow that order exactly.
            OnRead_E_MATCH_PLAYER_RECORD(reader, out tmpGameData.awayTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out tmpGameData.homeTeamInfo.pitcherRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out tmpGameData.awayTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out tmpGameData.homeTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out tmpGameData.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out tmpGameData.homeTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_STREAK_RECORD(reader, out tmpTeamInfo.streakRecords);
            // These three Int32 fields sit between the streak records and the play pattern. They
            // must be consumed here for the play pattern to parse.
            int homeScoreTable1 = reader.ReadInt32();
            int awayScoreTable1 = reader.ReadInt32();
            int scoreMiss = reader.ReadInt32();
            OnRead_A_MATCH_PLAYPATTERN(reader, ref tmpGameData.userPlayPattern);

            return Result.OK;
        }
        /// <summary>
        /// Reads one count-prefixed list. The byte count caps it at 255 entries of 6 bytes each (an
        /// Int32 account ID and two position bytes widened to int).
        /// </summary>
        private static void OnRead_A_MATCH_PLAYER_SYNC(PacketRead reader) {
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++) {
                int accountID = reader.ReadInt32();
                int playerPosition = reader.ReadByte();
                int relayFielderPosition = reader.ReadByte();
            }
        }
        #endregion

        #region Normal - Mission
        /// <summary>
        /// Requests the daily missions. If the protocol lock is refused, it returns Locked before
        /// showing the overlay or building a packet. OnRecv_A_MISSION_DAILY_INFO later releases
        /// both the lock and the overlay.
        /// </summary>
        public static Result OnSend_R_MISSION_DAILY_INFO() {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_INFO) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }
        /// <summary>
        /// The unlock and the overlay close happen before the result is parsed, so a failed result
        /// still releases them.
        /// </summary>
        public static Result OnRecv_A_MISSION_DAILY_INFO(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_INFO);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                // For example, a server value of 2 is passed on as 7. The index is not wrapped
                // here, so any reduction into a weekday range is left to SetDailyMissionInfo.
                int todayIndex = reader.ReadInt32() + 5; //접속 요일 데일리 미션 사용으로 5일 후의 요일을 표시하도록 추가
                byte dailyMissionCount = reader.ReadByte();
                byte missionCount = reader.ReadByte();

                // The header reaches the manager before the loop, so every AddMission call lands
                // after SetDailyMissionInfo. The loop runs missionCount times (0 to 255), reading
                // 14 bytes per entry.
                Singleton<MissionManager>.Inst.dailyMission.SetDailyMissionInfo(todayIndex, missionCount, dailyMissionCount);
                for (int i = 0; i < missionCount; i++) {
                    byte slotNum = reader.ReadByte();
                    int missionkey = reader.ReadInt32();
                    int currentCount = reader.ReadInt32();
                    int goalCount = reader.ReadInt32();
                    // Any nonzero flag byte counts as success here, whereas the growth handlers
                    // below accept only a byte of exactly 1.
                    byte isSuccessFlag = reader.ReadByte();
                    Singleton<MissionManager>.Inst.dailyMission.AddMission(slotNum, missionkey, currentCount, goalCount, isSuccessFlag >= 1 ? true : false);
                }
            }

            return res;
        }

        /// <summary>
        /// Writes a count byte and then one byte per slot number, so both the list size and each
        /// value must fit in 0 to 255; larger ints lose their high bits in the casts. The list must
        /// be non-null.
        /// </summary>
        public static Result OnSend_R_MISSION_DAILY_RECV_REWARD(List<int> lst) {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD) == false) {
                return Result.Locked;
            }
            WaitingUI.Active(true);
            PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            int count = lst.Count;
            pw.Serialize((byte)count);
            for (int i = 0; i < count; i++) {
                pw.Serialize((byte)lst[i]);
            }
            return pw.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }
        /// <summary>데일리 미션 보상 받기</summary>
        public static Result OnRecv_A_MISSION_DAILY_RECV_REWARD(PacketRead reader, out List<DailyMissionRewardTBLData> rewardDataList) {
            // The out list is created before the result check, so a failed reply still gives the
            // caller an empty, non-null list.
            rewardDataList = new List<DailyMissionRewardTBLData>();
            List<int> slotNumList = new List<int>();

            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                // In the first pass, each slot byte is paired with an empty reward entry at the
                // same index, so entry i always belongs to slotNumList[i].
                int count = reader.ReadByte();
                for (int i = 0; i < count; i++) {
                    int solotNum = reader.ReadByte();
                    slotNumList.Add(solotNum);

                    DailyMissionRewardTBLData data = new DailyMissionRewardTBLData();
                    rewardDataList.Add(data);
                }

                // In the second pass the stream gives no per-slot item count, so each slot's count
                // comes from local mission data. For example, slots 3 and 5 whose missions carry 2
                // and 1 rewards mean three (Int32 TID, Int64 count) pairs follow. The first two
                // fill entry 0 and the third fills entry 1. If the local counts differ from the
                // server's, every later read shifts.
                int totalCount = reader.ReadByte();
                for (int i = 0; i < count; i++) {
                    int rewardItemCount = Singleton<MissionManager>.Inst.dailyMission.FindMissionBaseFromSlotNum(slotNumList[i]).rewardCount;
                    for (int j = 0; j < rewardItemCount; j++) {
                        DailyMissionRewardTBLData.RewardItem item = new DailyMissionRewardTBLData.RewardItem();
                        item.itemTID = reader.ReadInt32();
                        item.itemCount = reader.ReadInt64();
                        rewardDataList[i].rewardItemList.Add(item);
                    }
                }
            }

            return res;
        }
        #region Daily 재화 소모 리셋

        /// <summary>
        /// The lock key is R_MISSION_DAILY_RECV_RESET, which the reply handler below also uses to
        /// unlock. The request has no body.
        /// </summary>
        public static Result OnSend_R_MISSION_DAILY_RESET() {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }
        public static Result OnRecv_A_MISSION_DAILY_RESET(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_DAILY_RECV_RESET);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                // Three Int32 add counts, a total byte and three Int64 balances come before the
                // mission list. The balances are absolute values that SetMoney stores, not deltas.
                int cleanupAddCount = reader.ReadInt32();
                int resetGoldAddCount = reader.ReadInt32();
                int resetCashAddCount = reader.ReadInt32();

                byte totalCount = reader.ReadByte();

                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();

                int missionCount = reader.ReadByte();

                // At most one SetMoney call runs, and the branch is chosen by the first positive
                // add count in the order checked. When all counts are zero, no balance changes.
                if (cleanupAddCount > 0) {
                    Singleton<UserInfo>.Inst.SetMoney(MoneyType.Gold, gold);
                }
                else if (resetGoldAddCount > 0) {
                    Singleton<UserInfo>.Inst.SetMoney(MoneyType.Gold, gold);
                }
                else if (resetCashAddCount > 0) {
                    Singleton<UserInfo>.Inst.SetMoney(MoneyType.Cash, cash);
                }

                // Each mission entry here is 17 bytes (a byte, three Int32 and a Boolean). Success
                // arrives as a Boolean rather than the flag byte used in the info reply.
                for (int i = 0; i < missionCount; i++) {
                    byte slotNum = reader.ReadByte();
                    int missionkey = reader.ReadInt32();
                    int currentCount = reader.ReadInt32();
                    int goalCount = reader.ReadInt32();
                    bool isSuccess = reader.ReadBoolean();
                    byte isSuccessFlag = (byte)(isSuccess == false ? 0 : 1);
                }
            }

            return res;
        }
        #endregion
        #endregion
        #region Normal - Mission - Season
        /// <summary>
        /// Handles a server event rather than a reply, so it touches no lock or overlay. A flag is
        /// true only for a byte of exactly 1. Setting_Growth receives the previous-success flag,
        /// and IsRewardGrowth is called after that update so its answer reflects the new progress.
        /// </summary>
        public static Result OnRecv_E_PROGRESS_MISSION_GROW(PacketRead reader, out int seasonTID, out int tID, out bool isReward) {
            seasonTID = reader.ReadInt32();
            tID = reader.ReadInt32();
            int progressValue = reader.ReadInt32();
            bool isSuccessNow = (1 == reader.ReadByte());
            bool isSuccessPrev = (1 == reader.ReadByte());
            missionMgr.Setting_Growth(seasonTID, tID, progressValue, isSuccessPrev);
            isReward = missionMgr.IsRewardGrowth(seasonTID, tID);

            return Result.OK;
        }

        /// <summary>
        /// Sends only the season TID; OnRecv_A_MISSION_GROW_REWARD releases the lock and the
        /// overlay.
        /// </summary>
        public static Result OnSend_R_MISSION_GROW_REWARD(int seasonTID) {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_GROW_REWARD) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_GROW_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            packet.Serialize(seasonTID);

            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The reward is allocated before the result check, so a failed reply still yields a
        /// non-null reward with default fields.
        /// </summary>
        public static Result OnRecv_A_MISSION_GROW_REWARD(PacketRead reader, out MissionGrowReward reward) {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_GROW_REWARD);
            WaitingUI.Active(false);
            reward = new MissionGrowReward();

            Result res = new Result(reader);
            if (res.isOK) {
                int rewardMissionTID = reader.ReadInt32();
                int seasonTID = reader.ReadInt32();
                int growthMissionTID = reader.ReadInt32();
                int missionCountParam = reader.ReadInt32();
                bool isClear = 1 == reader.ReadByte();
                bool isReward = 1 == reader.ReadByte();
                // Reward amounts and new totals both arrive. rewardAccountExp becomes
                // reward.endExp, while nowAccountExp, gold, cash and mileage are absolute values
                // written to the user.
                long rewardAccountExp = reader.ReadInt64();
                long rewardCoin = reader.ReadInt64();
                long rewardGold = reader.ReadInt64();
                long rewardCash = reader.ReadInt64();
                long nowAccountExp = reader.ReadInt64();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();
                int rewardItemTID = reader.ReadInt32();
                int rewardItemCount = reader.ReadInt32();

                // Exp and level must be captured before accountExp is overwritten; otherwise the
                // previous and new values would be the same.
                long prevExp = userInfo.account.accountExp;
                int prevLevel = userInfo.account.accountLevel;
                missionMgr.Setting_Growth(seasonTID, growthMissionTID, missionCountParam, isReward);
                userInfo.account.accountExp = nowAccountExp;
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Gold, gold);
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Cash, cash);
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Mileage, mileage);

                reward.seasonTID = seasonTID;
                reward.tID = rewardMissionTID;
                reward.startExp = 0;
                reward.endExp = rewardAccountExp;
                reward.prevExp = prevExp;
                reward.startLevel = prevLevel;
                // This is read after accountExp is assigned, so it reflects the account after the
                // update, while startLevel keeps the earlier level.
                reward.endLevel = userInfo.account.accountLevel;
                reward.reward = Items.Utility.GetReward(rewardCoin, rewardGold, rewardCash, rewardItemTID, rewardItemCount);
            }

            return res;
        }
        #endregion
        #region Normal - Mission - Achievement
        public static Result OnSend_R_MISSION_ACHIEVEMENT_INFO() {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Reads a count byte, then 9 bytes per achievement (an Int32 group, a reward-step byte and
        /// an Int32 clear count). The out list is non-null even when the result fails.
        /// </summary>
        public static Result OnRecv_A_MISSION_ACHIEVEMENT_INFO(PacketRead reader, out List<Achievement.ItemPacket> lstItemPacket) {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_INFO);
            WaitingUI.Active(false);

            lstItemPacket = new List<Achievement.ItemPacket>();

            Result res = new Result(reader);
            if (res.isOK) {
                byte missionCount = reader.ReadByte();
                for (int i = 0; i < missionCount; i++) {
                    Achievement.ItemPacket itemPacket = new Achievement.ItemPacket();
                    itemPacket.achievementGroup = reader.ReadInt32();
                    itemPacket.rewardStep = reader.ReadByte();
                    itemPacket.clearCount = reader.ReadInt32();

                    lstItemPacket.Add(itemPacket);
                }
            }

            return res;
        }

        /// <summary>
        /// The entry count and each step are written as single bytes, so only 0 to 255 of each can
        /// be sent without loss.
        /// </summary>
        public static Result OnSend_R_MISSION_ACHIEVEMENT_REWARD(Achievement.RewardSerialize serialize) {
            if (Packet.Lock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD) == false) {
                return Result.Locked;
            }
            if (serialize == null || serialize.lstAchievementInfo == null) {
                Packet.Unlock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD);
                return Result.Failed;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The count is written from the same list that the loop walks, so the count and the
            // number of entries always agree.
            packet.Serialize((byte)serialize.lstAchievementInfo.Count);
            for (int i = 0; i < serialize.lstAchievementInfo.Count; i++) {
                packet.Serialize(serialize.lstAchievementInfo[i].group);
                packet.Serialize((byte)serialize.lstAchievementInfo[i].step);
            }

            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Both lists are created up front, so callers can iterate them even on a failed result.
        /// </summary>
        public static Result OnRecv_A_MISSION_ACHIEVEMENT_REWARD(PacketRead reader, out Achievement.RewardPacket rewardPacket) {
            Packet.Unlock(PROTOCOL_TYPE.R_MISSION_ACHIEVEMENT_REWARD);
            WaitingUI.Active(false);

            rewardPacket = new Achievement.RewardPacket();
            rewardPacket.lstAchievementInfo = new List<Achievement.RewardPacket.AchievementInfo>();
            rewardPacket.lstRewardInfo = new List<Achievement.RewardPacket.RewardInfo>();

            Result res = new Result(reader);
            if (res.isOK) {
                byte achievementCount = reader.ReadByte();
                for (int i = 0; i < achievementCount; i++) {
                    Achievement.RewardPacket.AchievementInfo serialize = new Achievement.RewardPacket.AchievementInfo();
                    serialize.group = reader.ReadInt32();
                    serialize.step = reader.ReadByte();
                    rewardPacket.lstAchievementInfo.Add(serialize);
                }

                byte rewardCount = reader.ReadByte();
                for (int i = 0; i < rewardCount; i++) {
                    Achievement.RewardPacket.RewardInfo serialize = new Achievement.RewardPacket.RewardInfo();
                    serialize.rewardItemTID = reader.ReadInt32();
                    // The count arrives as Int64 and is narrowed to int; values outside the int
                    // range do not survive the cast.
                    serialize.rewardItemCount = (int)reader.ReadInt64();
                    rewardPacket.lstRewardInfo.Add(serialize);
                }
            }
            return res;
        }
        #endregion

        #region Normal - MyClub
        /// <summary>
        /// The caller chooses the protocol. No lock or overlay is involved, so this can be sent
        /// repeatedly with no reply handler to release anything.
        /// </summary>
        public static Result OnSend_N_MISSION_CONTENTS_ENTER(PROTOCOL_TYPE protocol) {
            PacketWriter packet = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Connection callback for a MyClub versus game. On success it switches the match mode
        /// first and then sends the join request with the ASERVER device ID and the game number
        /// stored on the versus match data. A failed connection does nothing.
        /// </summary>
        static void OnConnectResult_MyClub(NetworkResult result) {
            if (result.bResult) {
                GameData.OnMatchMode(GameMode.MyClub, GameSubMode.MyClub_Versus);
                GProtocol.OnSend_R_USER_JOIN(GProtocol.GetDeviceID(SERVER_TYPE.ASERVER), myClubMgr.versus.matchDataMgr.setInfo.gameNo);
            }
        }

        //컨디션 정보 및 갱신
        public static void OnRead_MYCLUB_CARD_CONDITION(PacketRead reader, ref PlayerBase pBase) {
            // Consumes 6 bytes: the condition TID, the update-day byte and a DayOfWeek byte. That
            // last byte is cast straight to DayOfWeek, so 0 to 6 map to Sunday through Saturday,
            // and larger values become unnamed enum values.
            int conditionTID = reader.ReadInt32();
            int addDate = reader.ReadByte();           //갱신되는 날짜(0: 매일 갱신, 그 외: 요일 정보) 
            DayOfWeek regenDayOfWeek = (DayOfWeek)reader.ReadByte();
        }

        /// <summary>
        /// Parses one player card. The card goes into the inventory only when both the card and the
        /// roster are non-null, so a null roster parses without storing. The result is always OK,
        /// even when no card was produced.
        /// </summary>
        public static Result OnRead_MYCLUB_CARD(PacketRead reader, Roster teamRoster, out PlayerBase newCard) {
            OnRead_PLAYER_CARD(reader, out newCard);

            if (newCard != null) {
                if (teamRoster != null) {
                    teamRoster.AddCard(newCard, RosterType.Inven);
                }
            }

            return Result.OK;
        }

        //선수 카드 - 훈련 정보
        public static Result OnRead_MYCLUB_CARD_TRAINING(PacketRead reader, ref PlayerBase newCard) {
            // Consumes an Int32 of usable days and a selected-index byte, then one byte per
            // PlayerDetailStat value from 0 up to Max, in enum order.
            int trainingUsableDayOfWeek = reader.ReadInt32();
            byte trainingSelectedIndex = reader.ReadByte();
            if (newCard.IsValidMyClubInfo == false) {
                newCard.MyClubInfoInit();
            }
            newCard.myClubInfo.training.Build(trainingUsableDayOfWeek, trainingSelectedIndex);
            // The status key is the PlayerStatus enum cast to int, marking that this card carries
            // training data.
            newCard.playerStatus.Add((int)MyClub.PlayerStatus.Training, true);

            for (int i = 0; i < (int)PlayerDetailStat.Max; ++i) {
                int value = reader.ReadByte();
                newCard.myClubTrainingStatus.Add((PlayerDetailStat)i, value);
            }
            return Result.OK;
        }
        //선수 카드 - 특성 정보
        public static Result OnRead_MYCLUB_CARD_ATTRIBUTE(PacketRead reader, ref PlayerBase newCard) {
            // Only three attribute TIDs (12 bytes) come from the stream; the stat bonuses come
            // from each attribute's local data after Build fills slot i.
            newCard.playerStatus.Add((int)MyClub.PlayerStatus.Attribute, true);
            for (int i = 0; i < 3; i++) {
                int attributeTID = reader.ReadInt32();
                newCard.myClubInfo.attribute.Build(i, attributeTID);

                MyClub.Attribute attribute = newCard.myClubInfo.attribute[i];
                MyClubPlayerSkillListData attributeData = attribute.data;
                // A bonus is added only if the entry and its stat data are non-null, statType is
                // not below None, and the value is zero or more. For example, a value of -1 is
                // skipped and 0 is added.
                for (int j = 0; j < attributeData.addStat.Length; j++) {
                    MyClubPlayerSkillListData.AddStat stat = attributeData.addStat[j];
                    if (stat == null) {
                        continue;
                    }
                    if (stat.addStatData == null) {
                        continue;
                    }
                    if (stat.addStatData.statType < PlayerDetailStat.None) {
                        continue;
                    }
                    if (stat.addStatData.statValue < 0) {
                        continue;
                    }

                    newCard.myClubAttributeStatus.Add(stat.addStatData.statType, stat.addStatData.statValue);
                }
            }
            return Result.OK;
        }

        /// <summary>MyClub 정보 요청</summary>
        public static Result OnSend_R_MYCLUB_INFO() {
            // Starts the MyClub load by taking the lock and showing the overlay.
            // OnRecv_A_MYCLUB_INFO releases both and ends by moving the load state to SeasonInfo.
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_INFO) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>MyClub 정보 응답 및 게임 입장 정보 요청 후 응답</summary>
        public static Result OnRecv_A_MYCLUB_INFO(PacketRead reader) {
            // The lock and the overlay are released before parsing, so they are cleared on a
            // failed reply as well.
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_INFO);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                //myclubmgr 설정
                byte restrictedTeamGroupTID = reader.ReadByte();
                myClubMgr.SetTeamGroupTID(restrictedTeamGroupTID);

                long managePoint = reader.ReadInt64();	//TP
                userInfo.SetMoney(MoneyType.MyClubTP, managePoint);

                // The team SP balance is reset to 0 on every load; the reply does not carry it.
                int myClubEventPoints = 0;
                userInfo.SetMoney(MoneyType.MyClubTeamSP, myClubEventPoints);

                int individualClubEventPoints = reader.ReadInt32(); //SP
                userInfo.SetMoney(MoneyType.MyClubSP, individualClubEventPoints);

                //Roster 설정
                myClubMgr.roster.Cleanup();
                // Cleanup runs first so that cards from an earlier load do not remain. Both
                // capacity shorts are applied before any card is built into the inventory.
                myClubMgr.roster.ResetInvenMaxCount(reader.ReadInt16());    //InvenCount
                myClubMgr.roster.ResetStorageMaxCount(reader.ReadInt16());  //StorageCount

                int actionRank = reader.ReadInt32();    //액션 랭킹
                int highlightRank = reader.ReadInt32(); //하이라이트 랭킹

                myClubMgr.versus.action.curRank.SetRank(3, actionRank, 0);
                myClubMgr.versus.highlight.curRank.SetRank(4, highlightRank, 0);


                //배경 설정
                int patch1 = reader.ReadInt32();    //Patch (Team TID)
                // The patch and uniform team TIDs are read here, but they are applied only at the
                // end, after all cards and staff are set.
                int patch2 = reader.ReadInt32();    //UniForm (Team TID)

                //카드 정보
                int cardCount = reader.ReadInt16();
                // The card count is an Int16, and a negative value skips the loop. Each record is
                // read in full before BuildToInven, so a card that fails to build still has its
                // bytes consumed and the next record stays aligned.
                for (int i = 0; i < cardCount; i++) {
                    int index = reader.ReadInt32();
                    int masterTID = reader.ReadInt32();
                    byte cardState = reader.ReadByte(); //카드 상태 0:인벤토리, 1:라인업, 2:보관함
                    byte isLock = reader.ReadByte();//보호카드

                    #region MyClub 밸런스 - 마이클럽 선수 - 훈련 정보
                    int trainingUsable = reader.ReadInt32();
                    byte trainingIndex = reader.ReadByte();
                    #endregion

                    #region MyClub밸린 - 마이클럽 선수 - 컨디션 정보
                    int restrictedCondition = reader.ReadInt32();
                    DayOfWeek userRegenerationDayOfWeek = (DayOfWeek)reader.ReadByte();
                    #endregion

                    byte useStamina = reader.ReadByte();
                    byte fatigue = reader.ReadByte();
                    double staminaTimeLeft = reader.ReadDouble();
                    // Today's index is taken from Manage.Utility.dayOfWeek for each card and later
                    // passed to ApplyCondition alongside that card's own regeneration day.
                    int regenerationDayOfWeekIndex = Manage.Utility.dayOfWeek;
                    #region MyClub 밸런스 - 마이클럽 선수 - SWOT 점수
                    // SWOT values arrive as one byte per PlayerDetailStat in enum order, and they
                    // are added to the player as the training stat.
                    StatUnit tmpSWOT = StatUnit.Build();
                    for (int j = 0; j < (int)PlayerDetailStat.Max; ++j) {
                        tmpSWOT.Add((PlayerDetailStat)j, reader.ReadByte());
                    }
                    #endregion

                    #region MyClub 밸런스 - 마이클럽 선수 - 기존의 특성 TID
                    // All three attribute TIDs are read into objects now, because the player they
                    // attach to is only built after the whole record is read.
                    List<MyClub.Attribute> attributeList = new List<MyClub.Attribute>();
                    for (int j = 0; j < 3; j++) {
                        int attributeTID = reader.ReadInt32();
                        attributeList.Add(new MyClub.Attribute(j, attributeTID));
                    }
                    #endregion

                    PlayerBase player = myClubMgr.roster.BuildToInven(index, masterTID);
                    if (player != null) {
                        player.useStamina = useStamina;
                        player.fatigue = fatigue;
                        player.isLock = isLock != 0;

                        // MyClubInfoInit must run before the training and attribute Build calls.
                        // GetStat is read only after all three attribute slots are built, so the
                        // total includes every slot.
                        player.MyClubInfoInit();
                        player.MyClubAddStat(MyClub.PlayerStatus.Training, tmpSWOT);
                        player.myClubInfo.training.Build(trainingUsable, trainingIndex);

                        for (int j = 0; j < attributeList.Count; j++) {
                            player.myClubInfo.attribute.Build(attributeList[j]);
                        }
                        player.MyClubAddStat(MyClub.PlayerStatus.Attribute, player.myClubInfo.attribute.GetStat());

                        #region MyClub 밸런스 - 마이클럽 선수 - 컨디션 정보
                        player.ApplyCondition(restrictedCondition, (byte)userRegenerationDayOfWeek, regenerationDayOfWeekIndex);

                        // A condition TID below 1 is still applied first and then logged as a
                        // warning with the card UID.
                        if (restrictedCondition < 1) {
                            Debug.LogWarningFormat("Player uID :{0} condition tID : {1}", player.cardUID, restrictedCondition);
                        }
                        #endregion
                    }
                }

                //라인업 정보
                byte lineupPositionCount = reader.ReadByte();
                // Lineup and storage entries refer to cards by UID, so the card section must be
                // processed first. Each entry moves a card out of the inventory, where
                // BuildToInven placed it.
                for (int i = 0; i < lineupPositionCount; i++) {
                    int cardUID = reader.ReadInt32();
                    byte position = reader.ReadByte();
                    byte batterLine1st = reader.ReadByte();

                    // The call takes the batting-order byte before the position, which is the
                    // reverse of the stream order.
                    myClubMgr.roster.MoveInvenToLineup(cardUID, batterLine1st, (PlayerPosition)position);
                }

                //보관함 정보
                byte storageCount = reader.ReadByte();
                for (int i = 0; i < storageCount; i++) {
                    int cardUID = reader.ReadInt32();

                    myClubMgr.roster.MoveInvenToStorage(cardUID);
                }

                //팀 스태프 정보
                byte staffCount = reader.ReadByte();
                // Each staff record is 10 bytes: a type byte, an Int32 TID, an ownership byte and
                // an Int32 condition.
                for (int i = 0; i < staffCount; i++) {
                    MyClubStaffConstData.Type type = (MyClubStaffConstData.Type)reader.ReadByte();
                    int masterTID = reader.ReadInt32();
                    byte restrictedStaff = reader.ReadByte();   //보유하지 않은 스태프면 0. 보유하고 있으면 1
                    int conditionTID = reader.ReadInt32();

                    // The type selects the target. None sets the head coach; Farm, Scouter and
                    // Trainer go through ApplyStaff; any other value falls through with nothing
                    // applied.
                    switch (type) {
                        case MyClubStaffConstData.Type.None: //감독
                            myClubMgr.ApplyTeamHeadCoach(masterTID, conditionTID);
                            break;
                        case MyClubStaffConstData.Type.Farm:
                        case MyClubStaffConstData.Type.Scouter:
                        case MyClubStaffConstData.Type.Trainer:
                            myClubMgr.ApplyStaff(type, masterTID, conditionTID);
                            break;
                    }
                }

                //일단 데이터 모두 설정하고, 해금에 대해 처리
                myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
                myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);

                // Equipping runs only after both slots are unequipped and all roster and staff
                // data is set, so the earlier patch and uniform are cleared even when the new TIDs
                // are the same.
                myClubMgr.TeamOnEquip(MyClub.EquipType.Patch, patch1);
                myClubMgr.TeamOnEquip(MyClub.EquipType.Uniform, patch2);

                // The load state advances only on a successful reply; a failure leaves it where it
                // was.
                myClubMgr.SetLoadState(MyClub.LoadState.SeasonInfo);
            }
            return res;
        }

        /// <summary>MyClub 메인 정보</summary>
        public static Result OnSend_R_MYCLUB_MAININFO() {
            // Unlike the other requests, this shows no waiting overlay, and its reply handler does
            // not hide one.
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_MAININFO) == false) {
                return Result.Locked;
            }

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_MAININFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The unlock comes first, so the protocol is free again even when the result fails.
        /// </summary>
        public static Result OnRecv_A_MYCLUB_MAININFO(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_MAININFO);
            Result res = new Result(reader);
            if (res.isOK) {
                int boardTableSize = reader.ReadByte();
                int myActionRank = reader.ReadInt32();
                int myHighlightRank = reader.ReadInt32();
                myClubMgr.mainMenuInfo.SetMyInfo(myActionRank, myHighlightRank, boardTableSize);
                // The ranker list is cleared before adding, so repeated replies do not pile up
                // entries. Key 0 receives the action section and key 1 the highlight section.
                myClubMgr.mainMenuInfo.rankers.Clear();

                //상위 5명 Type : Action
                int resCount = reader.ReadByte();
                for (int i = 0; i < resCount; ++i) {
                    MainMenu.Ranker data = new MainMenu.Ranker();
                    data.accountID = reader.ReadInt32();
                    data.accountName = reader.ReadString();
                    data.ranking = reader.ReadInt32();
                    myClubMgr.mainMenuInfo.rankers.Add(0, data);
                }
                // 이하 빈값			
                for (int i = 0; i < 5 - resCount; ++i) {
                    // Padding fills each list up to five entries. For example, with resCount 3,
                    // two placeholders get rankings 4 and 5, account 0 and a null name. With
                    // resCount of 5 or more, 5 - resCount is zero or negative and nothing is
                    // added.
                    MainMenu.Ranker data = new MainMenu.Ranker();
                    data.accountID = 0;
                    data.accountName = null;
                    data.ranking = (int)(resCount + 1 + i);
                    myClubMgr.mainMenuInfo.rankers.Add(0, data);
                }

                //상위 5명(Type : Highlight)
                resCount = reader.ReadByte();
                // The highlight section repeats the action layout with its own count byte and its
                // own padding to five.
                for (int i = 0; i < resCount; ++i) {
                    MainMenu.Ranker data = new MainMenu.Ranker();
                    data.accountID = reader.ReadInt32();
                    data.accountName = reader.ReadString();
                    data.ranking = reader.ReadInt32();
                    myClubMgr.mainMenuInfo.rankers.Add(1, data);
                }
                // 이하 빈값
                for (int i = 0; i < 5 - resCount; ++i) {
                    MainMenu.Ranker data = new MainMenu.Ranker();
                    data.accountID = 0;
                    data.accountName = null;
                    data.ranking = (int)(resCount + 1 + i);
                    myClubMgr.mainMenuInfo.rankers.Add(1, data);
                }

                //Sort
                myClubMgr.mainMenuInfo.rankers.Sort();
            }
            return res;
        }

        /// <summary>[R]신규팀 생성<para/>[A]신규팀 생성 - 핸들러</summary>
        public static Result OnSend_R_MYCLUB_CREATE(byte TeamGroupUID) {
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CREATE) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CREATE, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The team group goes out as a single byte, which is the whole request body.
            packet.Serialize(TeamGroupUID);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_MYCLUB_CREATE(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CREATE);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                //myclubmgr 설정
                byte restrictedTeamGroupTID = reader.ReadByte();
                myClubMgr.SetTeamGroupTID(restrictedTeamGroupTID);
                // The team group echoed in the reply is stored before the create state is set to
                // NowCreate.
                myClubMgr.SetCreate(MyClub.CreateState.NowCreate);
            }

            return res;
        }

        /// <summary>MyClub 창고 확장 
        /// [R]확장 요청<para/>[A]확장요청 - 핸들러
        /// </summary>
        public static Result OnSend_R_MYCLUB_FARM_EXTEND(short currentStorageSize) {
            // Sends the current storage size as a 16-bit value. OnRecv_A_MYCLUB_FARM_EXTEND
            // applies the new capacity and releases the lock.
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            packet.Serialize(currentStorageSize);

            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_MYCLUB_FARM_EXTEND(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_EXTEND);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                // The reply carries the spent amounts as Int32 and the resulting balances as
                // Int64. Only the balances are written, because they are absolute totals.
                int currency_Gold_addValue = reader.ReadInt32();
                int currency_Cash_addValue = reader.ReadInt32();
                long currency_Gold_resultValue = reader.ReadInt64();
                long currency_Cash_resultValue = reader.ReadInt64();

                userInfo.SetMoney(MoneyType.Gold, currency_Gold_resultValue);
                userInfo.SetMoney(MoneyType.Cash, currency_Cash_resultValue);

                // The new storage capacity arrives last, after the currency fields, and replaces
                // the roster's storage limit.
                short setStorageMaxCount = reader.ReadInt16();
                myClubMgr.roster.ResetStorageMaxCount(setStorageMaxCount);
            }
            return res;
        }

        /// <summary>
        /// [R]확장 요청<para/>[A]확장요청 - 핸들러
        /// </summary>
        /// <param name="currentInvenSize">인벤토리 갯수</param>
        public static Result OnSend_R_MYCLUB_INVENTORY_EXTEND(short currentInvenSize) {
            // Follows the same pattern as the storage extension, but for inventory capacity; the
            // reply layout also matches, ending with the new inventory limit.
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);
            packet.Serialize(currentInvenSize);
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_MYCLUB_INVENTORY_EXTEND(PacketRead reader) {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_INVENTORY_EXTEND);
            WaitingUI.Active(false);

            Result res = new Result(reader);
            if (res.isOK) {
                // The currency layout is the same as in the storage reply: two Int32 spends and
                // then two Int64 balances, which are the values applied.
                int currency_Gold_addValue = reader.ReadInt32();
                int currency_Cash_addValue = reader.ReadInt32();
                long currency_Gold_resultValue = reader.ReadInt64();
                long currency_Cash_resultValue = reader.ReadInt64();

                userInfo.SetMoney(MoneyType.Gold, currency_Gold_resultValue);
                userInfo.SetMoney(MoneyType.Cash, currency_Cash_resultValue);

                short setInvenMaxCount = reader.ReadInt16();
                myClubMgr.roster.ResetInvenMaxCount(setInvenMaxCount);
            }
            return res;
        }

        /// <summary>[R]팜레벨업 - 보관함 등록</summary>
        public static Result OnSend_R_MYCLUB_FARM_REGIST(List<PlayerBase> lst) {
            // Writes a count byte and then each card's UID. The list must be non-null and hold at
            // most 255 cards for the byte count to match the number of UIDs sent.
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST) == false) {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            packet.Serialize((byte)lst.Count);
            for (int i = 0; i < lst.Count; i++) {
                packet.Serialize(lst[i].cardUID);
            }
            return packet.SendPacketEx(false) == false ? Result.Failed : Result.OK;
        }
        #endregion Normal - MyClUb
    }
}
