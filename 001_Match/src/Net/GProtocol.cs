/*
 * Handles the client side of the account and profile exchange with the game server, as one part of
 * the static partial class GProtocol. Each request pairs two methods. An OnSend_R_ method takes a
 * per-protocol lock through Packet.Lock, usually shows the waiting overlay, and serializes its
 * arguments into a packet from netMgr. The matching OnRecv_A_ method releases that lock, hides the
 * overlay, builds a Result from the reader and reads the payload only when the result is OK.
 * OnRecv_E_ methods handle server-pushed packets without any lock and write straight into shared
 * singletons such as UserInfo, GameNotiManager and BroadCastManager. Every reader method must
 * consume fields in exactly the wire order, so values that are not kept are still read to keep the
 * stream aligned.
 */
namespace Net
{
    using Mastery;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public static partial class GProtocol
    {
        /// <summary>
        /// Reads a notification list whose count is a single byte, so it holds at most 255 entries.
        /// Each entry is a type byte, a TID and a value, and every entry goes to GameNotiManager in
        /// arrival order. The update push and the game-info load both call this helper, and the
        /// load calls it in the middle of its own stream.
        /// </summary>
        public static void OnRead_GAMENOTI(PacketRead reader)
        {
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                GameNotiType gameNoticeType = (GameNotiType) reader.ReadByte();
                int nTID = reader.ReadInt32();
                int value = reader.ReadInt32();
                Singleton<GameNotiManager>.Inst.UpdateNotification(gameNoticeType, nTID, value);
            }
        }

        public static void OnRecv_E_BROADCAST_MESSAGE(PacketRead reader)
        {
            int broadcastType = reader.ReadInt32();
            string text = reader.ReadString();
            int intValue1 = reader.ReadInt32();
            int intValue2 = reader.ReadInt32();
            long longValue = reader.ReadInt64();
            BroadCastBase item = new BroadCastBase {
                broadcastType = broadcastType
            };
            // The wire order is int type, string, two ints, then a long. extraValues is filled in
            // a different order: text, long, first int, second int. Any code that reads
            // extraValues by position must use this list order, not the packet order.
            item.extraValues.Add(text);
            item.extraValues.Add(longValue);
            item.extraValues.Add(intValue1);
            item.extraValues.Add(intValue2);
            Singleton<BroadCastManager>.Inst.Push(item);
        }

        public static void OnRecv_E_BROADCAST_NOTICE(PacketRead reader)
        {
            string notice = reader.ReadString();
        }

        /// <summary>
        /// Takes no lock and shows no waiting overlay, unlike the R_ requests, so several calls can
        /// be sent back to back. It returns Failed only when SendPacketEx reports false.
        /// </summary>
        public static Result OnSend_N_GAMENOTI_UPDATE(byte gameNoti)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_GAMENOTI_UPDATE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameNoti);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }
        public static void OnRecv_E_GAMENOTI_UPDATE(PacketRead reader)
        {
            OnRead_GAMENOTI(reader);
        }

        /// <summary>
        /// When the lock for this protocol cannot be taken, returns Locked before the overlay is
        /// shown or a packet is built, so a repeat call while a request is pending sends nothing.
        /// The create request carries no payload.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_CREATE()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_CREATE))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_CREATE, PACKET_ENCRYPT_TYPE.pET_NONE);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_CREATE(PacketRead reader)
        {
            // The lock is released and the overlay hidden before the result is examined, so both
            // happen on a failed reply too. The UserInfoBoxNoti setting is likewise turned on
            // whatever the return code is.
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_CREATE);
            WaitingUI.Active(false, null);
            GameSetting.UpdateSetting(SettingType.UserInfoBoxNoti, true);
            return new Result(reader);
        }

        /// <summary>
        /// The name check shows no waiting overlay, and its reply handler hides none. The lock
        /// still refuses a second check until OnRecv_A_ACCOUNT_NAMECHECK releases it.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_NAMECHECK(string accountName)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK))
            {
                return Result.Locked;
            }
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(accountName);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_NAMECHECK(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK);
            return new Result(reader);
        }

        public static Result OnSend_R_ACCOUNT_LOGIN(string deviceID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_LOGIN))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_LOGIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            // The device ID is written with SerializeA, not with the Serialize call that the other
            // string arguments in this file use.
            writer.SerializeA(deviceID);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_LOGIN(PacketRead reader, out LoginResult loginResult)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_LOGIN);
            WaitingUI.Active(false, null);
            // loginResult is set to null before anything else, so callers get null on any non-OK
            // result and must check it before use.
            loginResult = null;
            Result result = new Result(reader);
            if (result.isOK)
            {
                // Both flags count as true for any nonzero byte, so a byte of 2 also reads as
                // true. Handlers below that compare with 1 == treat 2 as false.
                loginResult = new LoginResult {
                    isNewAccount = 0 < reader.ReadByte(),
                    isRecommandUpdate = 0 < reader.ReadByte()
                };
            }
            return result;
        }

        /// <summary>
        /// Always returns OK and only hands back the logout type byte. No local state is changed
        /// here.
        /// </summary>
        public static Result OnRecv_E_ACCOUNT_LOGOUT(PacketRead reader, out byte logoutType)
        {
            logoutType = reader.ReadByte();
            return Result.OK;
        }

        /// <summary>
        /// Applies the account snapshot pushed at load. The reads must stay in wire order: scalar
        /// header, auction interests, notifications, emblems, skins, mastery points, then mastery
        /// skill keys. Adding or dropping a single read shifts every later field. Local state is
        /// written in between the reads, not after the whole packet has been parsed.
        /// </summary>
        public static Result OnRecv_E_LOAD_GAMEINFO(PacketRead reader)
        {
            int accountID = reader.ReadInt32();
            string accountName = reader.ReadString();
            int nameChangeCount = reader.ReadInt32();
            long gold = reader.ReadInt64();
            long cash = reader.ReadInt64();
            long mileage = reader.ReadInt64();
            long accountExp = reader.ReadInt64();
            int emblemTID = reader.ReadInt32();
            int skinTID = reader.ReadInt32();
            int myClubTP = reader.ReadInt32();
            int myClubSP = reader.ReadInt32();
            int challengePoint = reader.ReadInt32();
            int customRoomID = reader.ReadInt32();
            byte dayOfWeek = reader.ReadByte();
            int leftSec = reader.ReadInt32();
            byte myClubCreated = reader.ReadByte();
            byte leagueCreated = reader.ReadByte();
            // The interest list is cleared before it is read, so the server list replaces whatever
            // an earlier load left instead of adding to it.
            myClubMgr.auctionMgr.interest.ClearInterest();
            byte interestCount = reader.ReadByte();
            for (int i = 0; i < interestCount; i++)
            {
                int tflStatsRecordTID = reader.ReadInt32();
                myClubMgr.auctionMgr.interest.AddInterest(tflStatsRecordTID);
            }
            userInfo.account.accountID = accountID;
            userInfo.account.accountName = accountName;
            userInfo.account.accountExp = accountExp;
            userInfo.SetNameChangeCount(nameChangeCount);
            // All six currencies are set with SetMoneyWithoutSave here. The rename reply further
            // down uses SetMoney instead.
            userInfo.SetMoneyWithoutSave(MoneyType.Gold, gold);
            userInfo.SetMoneyWithoutSave(MoneyType.Cash, cash);
            userInfo.SetMoneyWithoutSave(MoneyType.Mileage, mileage);
            userInfo.SetMoneyWithoutSave(MoneyType.MyClubTP, myClubTP);
            userInfo.SetMoneyWithoutSave(MoneyType.MyClubSP, myClubSP);
            userInfo.SetMoneyWithoutSave(MoneyType.ChallengePoint, challengePoint);
            GameSetting.UpdateSetting(SettingType.SkinTime, (int) Manage.Skin.Utility.GetCurrentSkinTime());
            // Any nonzero byte means created: 0 gives CreateState.None, while 1 or 2 give Created.
            // The league flag on the next line follows the same rule.
            myClubMgr.SetCreate((myClubCreated <= 0) ? MyClub.CreateState.NotCreate : MyClub.CreateState.WasCreated);
            leagueMgr.OnCreateState((leagueCreated <= 0) ? League.CreateState.NotCreate : League.CreateState.WasCreated);
            champMgr.customMode.JoinRoom(customRoomID);
            Manage.Utility.dayOfWeek = dayOfWeek;
            // The timer is started with the server's remaining seconds before the MyClub condition
            // refresh is attached as its action.
            Singleton<ConditionTimer>.Inst.OnStart(leftSec);
            Singleton<ConditionTimer>.Inst.AddAction(new ConditionTimer.Action(ConditionTimer.Type.MyClub_Player, new Action(myClubMgr.RefreshCondition)));
            // The notification list sits between the scalar header and the emblem list, so it must
            // be read at exactly this point.
            OnRead_GAMENOTI(reader);
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int tid = reader.ReadInt32();
                byte firstFlag = reader.ReadByte();
                byte secondFlag = reader.ReadByte();
                short remainTime = reader.ReadInt16();
                int updateTime = reader.ReadInt32();
                // Each flag is true only for a byte of exactly 1; any other value, 2 included,
                // gives false.
                Singleton<UserInfo>.Inst.emblemMgr.Add(new User.EmblemBase(tid, 1 == firstFlag, 1 == secondFlag, remainTime, updateTime));
            }
            // The table's default emblem is added after the server list, with the first flag true,
            // the second false and both times 0. SetCurrent is called only after every emblem, the
            // default included, has been added.
            Singleton<UserInfo>.Inst.emblemMgr.Add(new User.EmblemBase(UserEmblemListTBL.GetDefaultTID(), true, false, 0, 0));
            Singleton<UserInfo>.Inst.emblemMgr.SetCurrent(emblemTID);
            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int tid = reader.ReadInt32();
                byte firstFlag = reader.ReadByte();
                byte secondFlag = reader.ReadByte();
                short remainTime = reader.ReadInt16();
                int updateTime = reader.ReadInt32();
                Singleton<UserInfo>.Inst.skinMgr.Add(new User.SkinBase(tid, 1 == firstFlag, 1 == secondFlag, remainTime, updateTime));
            }
            // Skins follow the same sequence as emblems: the server list, then the table default
            // with the same fixed flags, then SetCurrent with skinTID.
            Singleton<UserInfo>.Inst.skinMgr.Add(new User.SkinBase(UserSkinListTBL.GetDefaultTID(), true, false, 0, 0));
            Singleton<UserInfo>.Inst.skinMgr.SetCurrent(skinTID);
            // A fresh InfoCacheData replaces the previous one before filling, so no mastery points
            // or keys carry over from an earlier load.
            Singleton<UserInfo>.Inst.masteryMgr.infoCacheData = new Mastery.InfoCacheData();
            count = reader.ReadByte();
            // The array is sized from the count byte and filled by loop position, not by the tab
            // index on the wire. For example, a count of 3 with tab indices 5, 1, 2 still fills
            // slots 0, 1 and 2 in arrival order.
            Singleton<UserInfo>.Inst.masteryMgr.infoCacheData.arr_masteryPoint = new int[count];
            for (int j = 0; j < count; j++)
            {
                int tabIndex = reader.ReadInt32();
                Singleton<UserInfo>.Inst.masteryMgr.infoCacheData.arr_masteryPoint[j] = reader.ReadInt32();
            }
            Singleton<UserInfo>.Inst.masteryMgr.infoCacheData.lstSkillCustomKey = new List<UserMasterySkillCustomKey>();
            count = reader.ReadByte();
            for (int j = 0; j < count; j++)
            {
                UserMasterySkillCustomKey item = new UserMasterySkillCustomKey();
                // The network type comes before the list TID and level and is read only to keep
                // the stream aligned. Each key stores just listTID and level.
                int networkType = reader.ReadInt32();
                item.listTID = reader.ReadInt32();
                item.level = reader.ReadInt32();
                Singleton<UserInfo>.Inst.masteryMgr.infoCacheData.lstSkillCustomKey.Add(item);
            }
            // The cache is passed to CacheMasteryInfo only after both the point array and the key
            // list are complete.
            Singleton<UserInfo>.Inst.masteryMgr.CacheMasteryInfo(Singleton<UserInfo>.Inst.masteryMgr.infoCacheData);
            return Result.OK;
        }

        public static Result OnRecv_E_LOAD_ITEMINFO(PacketRead reader)
        {
            // The item count is a signed 16-bit value, so it allows up to 32767 items, and a
            // negative count skips the loop entirely. The patch and uniform archive IDs follow the
            // item list.
            short count = reader.ReadInt16();
            for (int i = 0; i < count; i++)
            {
                int teamArchiveID = reader.ReadInt32();
                int itemArchiveID = reader.ReadInt32();
                int itemTID = reader.ReadInt32();
                byte dressState = reader.ReadByte();
                int expirePeriodHour = reader.ReadInt32();
                int value = reader.ReadInt32();
                itemMgr.AddItem(teamArchiveID, itemArchiveID, itemTID, dressState, expirePeriodHour, value);
            }
            int patchTeamArchiveID = reader.ReadInt32();
            int uniformTeamArchiveID = reader.ReadInt32();
            // Both team slots are unequipped before the new archive IDs are equipped. Reversing
            // this order would unequip what was just put on, because TeamUnEquip takes only the
            // slot type.
            myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
            myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
            myClubMgr.TeamOnEquip(MyClub.EquipType.Patch, patchTeamArchiveID);
            myClubMgr.TeamOnEquip(MyClub.EquipType.Uniform, uniformTeamArchiveID);
            return Result.OK;
        }

        public static Result OnRecv_E_LOAD_MISSION_GROW(PacketRead reader)
        {
            // Each entry is three ints followed by two flag bytes. The skipped flag is read to
            // keep the stream aligned, but only the completed flag reaches Setting_Growth, and
            // completed is true only for a byte of exactly 1.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int eventType = reader.ReadInt32();
                int missionKey = reader.ReadInt32();
                int initSuccessValue = reader.ReadInt32();
                bool skippedFlag = 1 == reader.ReadByte();
                bool completed = 1 == reader.ReadByte();
                missionMgr.Setting_Growth(eventType, missionKey, initSuccessValue, completed);
            }
            return Result.OK;
        }

        /// <summary>
        /// All playboard, playpattern and gameinfo requests send a single gameIndex and follow the
        /// same steps: lock, show overlay, send. The lock taken here stays held until the reply
        /// handler calls Packet.Unlock for the same protocol type.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_PLAYBOARD_MYCLUB(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MYCLUB))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MYCLUB, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The ref arguments are written only when the result is OK; otherwise they keep the values
        /// the caller passed. versus is dereferenced through action and highlight, so both must
        /// exist before the call. The overall byte is widened into myClubTeamOverall, giving a
        /// value from 0 to 255.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYBOARD_MYCLUB(PacketRead reader, ref int myClubTeamTID, ref int myClubTeamOverall, ref UserInfoBoxUI.SetInfo.Season season, ref MyClub.Versus versus)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MYCLUB);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                int accountID = reader.ReadInt32();
                int teamTID = reader.ReadInt32();
                byte overall = reader.ReadByte();
                myClubTeamTID = teamTID;
                myClubTeamOverall = overall;
                // The reserved byte here and the season value int below are read to hold the
                // stream position between overall and the rank fields; neither is stored.
                byte reserved = reader.ReadByte();
                byte seasonLevel = reader.ReadByte();
                byte seasonSeries = reader.ReadByte();
                byte roundNumber = reader.ReadByte();
                int seasonValue = reader.ReadInt32();
                byte rank = reader.ReadByte();
                bool isPostSeason = 0 < reader.ReadByte();
                byte win = reader.ReadByte();
                byte draw = reader.ReadByte();
                byte lose = reader.ReadByte();
                season.seasonSeries = seasonSeries;
                season.seasonLevel = seasonLevel;
                season.rank = rank;
                season.isPostSeason = isPostSeason;
                season.win = win;
                season.draw = draw;
                season.lose = lose;
                season.roundNumber = roundNumber;
                // Each versus entry is a type byte followed by six ints, and the extra value is
                // read only for alignment.
                byte versusCount = reader.ReadByte();
                for (int i = 0; i < versusCount; i++)
                {
                    byte versusType = reader.ReadByte();
                    int winCount = reader.ReadInt32();
                    int drawCount = reader.ReadInt32();
                    int loseCount = reader.ReadInt32();
                    int currRank = reader.ReadInt32();
                    int currRankValue = reader.ReadInt32();
                    int extraValue = reader.ReadInt32();
                    // Only versusType 3 fills action; every other type, 1 and 2 alike, fills
                    // highlight. When several non-3 entries arrive, the last one read wins.
                    if (versusType == 3)
                    {
                        versus.action.SetCurrRank(currRank, currRankValue);
                        versus.action.record.winCount = winCount;
                        versus.action.record.loseCount = loseCount;
                        versus.action.record.drawCount = drawCount;
                    }
                    else
                    {
                        versus.highlight.SetCurrRank(currRank, currRankValue);
                        versus.highlight.record.winCount = winCount;
                        versus.highlight.record.loseCount = loseCount;
                        versus.highlight.record.drawCount = drawCount;
                    }
                }
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_PLAYBOARD_QUICKMATCH(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_QUICKMATCH))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_QUICKMATCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Each entry's flexibleRankGroupIndex selects the slot to update. An index at or past the
        /// array length is still fully read but then dropped; for example, with a 3-slot array an
        /// entry for index 4 changes nothing.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYBOARD_QUICKMATCH(PacketRead reader, ref QuickMatch.Record[] quickMatchWLD)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_QUICKMATCH);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                int accountID = reader.ReadInt32();
                byte count = reader.ReadByte();
                for (int i = 0; i < count; i++)
                {
                    byte flexibleRankGroupIndex = reader.ReadByte();
                    int win = reader.ReadInt32();
                    int draw = reader.ReadInt32();
                    int lose = reader.ReadInt32();
                    int total = (win + draw) + lose;
                    if (quickMatchWLD.Length > flexibleRankGroupIndex)
                    {
                        quickMatchWLD[flexibleRankGroupIndex].win = win;
                        quickMatchWLD[flexibleRankGroupIndex].lose = lose;
                        quickMatchWLD[flexibleRankGroupIndex].draw = draw;
                    }
                }
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_PLAYBOARD_LEAGUE(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_LEAGUE))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_LEAGUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// All payload fields are read before the return code is checked, so the reader ends at the
        /// same position either way.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYBOARD_LEAGUE(PacketRead reader, ref UserInfoBoxUI.SetInfo.League league)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_LEAGUE);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                int accountID = reader.ReadInt32();
                int teamTID = reader.ReadInt32();
                byte overall = reader.ReadByte();
                byte reserved = reader.ReadByte();
                byte leagueLevel = reader.ReadByte();
                byte leagueSeries = reader.ReadByte();
                byte rank = reader.ReadByte();
                bool isPostSeason = 0 < reader.ReadByte();
                byte win = reader.ReadByte();
                byte draw = reader.ReadByte();
                byte lose = reader.ReadByte();
                int famePoint = reader.ReadInt32();
                long leagueMoney = reader.ReadInt64();
                // When the code is S_ACCOUNT_PLAYBOARD_NOT_CREATED_LEAGUE, the values are consumed
                // but league keeps the values the caller passed in.
                if (result.returnCode != ReturnCode.S_ACCOUNT_PLAYBOARD_NOT_CREATED_LEAGUE)
                {
                    league.leagueSeries = leagueSeries;
                    league.teamTID = teamTID;
                    league.overall = overall;
                    league.leagueLevel = leagueLevel;
                    league.rank = rank;
                    league.isPostSeason = isPostSeason;
                    league.win = win;
                    league.lose = lose;
                    league.draw = draw;
                    league.famePoint = famePoint;
                    league.leagueMoney = leagueMoney;
                }
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_PLAYPATTERN_MYCLUB(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_MYCLUB))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_MYCLUB, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// isCreate is reset to false first, so callers see false on any failure. A null userRecord
        /// is replaced with a new Record, which the ref parameter hands back. The payload is a
        /// leading int, the create flag, 18 pitcher ints, 18 batter ints, then the play pattern
        /// parsed by OnRead_USER_PLAYPATTERN.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYPATTERN_MYCLUB(PacketRead reader, ref bool isCreate, ref User.Record userRecord)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_MYCLUB);
            WaitingUI.Active(false, null);
            isCreate = false;
            Result result = new Result(reader);
            if (result.isOK)
            {
                reader.ReadInt32();
                isCreate = 1 == reader.ReadByte();
                if (userRecord == null)
                {
                    userRecord = new User.Record();
                }
                // The count of 18 is fixed in code and not sent on the wire, so pitcherRecord and
                // batterRecord must each hold at least 18 elements.
                for (int i = 0; i < 18; i++)
                {
                    userRecord.pitcherRecord[i] = reader.ReadInt32();
                }
                for (int j = 0; j < 18; j++)
                {
                    userRecord.batterRecord[j] = reader.ReadInt32();
                }
                UserPlayPattern playPattern = userRecord.playPattern;
                OnRead_USER_PLAYPATTERN(reader, ref playPattern);
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_PLAYPATTERN_QUICKMATCH(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_QUICKMATCH))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_QUICKMATCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The reply has four separate byte-counted sections: pitcher rows, batter rows, zone
        /// patterns and path patterns. Every entry starts with a byte index into quickMatchRecord,
        /// so one record may be updated in some sections and not in others. Entries are written in
        /// place, so the array must already hold a Record at every index the server sends.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYPATTERN_QUICKMATCH(PacketRead reader, ref User.Record[] quickMatchRecord)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_QUICKMATCH);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                reader.ReadInt32();
                for (int count = reader.ReadByte(), i = 0; i < count; i++)
                {
                    byte index = reader.ReadByte();
                    User.Record record = quickMatchRecord[index];
                    for (int k = 0; k < 18; k++)
                    {
                        record.pitcherRecord[k] = reader.ReadInt32();
                    }
                }
                for (int count = reader.ReadByte(), i = 0; i < count; i++)
                {
                    byte index = reader.ReadByte();
                    User.Record record = quickMatchRecord[index];
                    for (int k = 0; k < 18; k++)
                    {
                        record.batterRecord[k] = reader.ReadInt32();
                    }
                }
                for (int count = reader.ReadByte(), i = 0; i < count; i++)
                {
                    byte index = reader.ReadByte();
                    UserPlayPattern playPattern = quickMatchRecord[index].playPattern;
                    // Zone and path data come in separate sections and are read by
                    // OnRead_USER_PLAYPATTERN_ZONE and OnRead_USER_PLAYPATTERN_PATH. The club and
                    // league replies read both with the single OnRead_USER_PLAYPATTERN call.
                    OnRead_USER_PLAYPATTERN_ZONE(reader, ref playPattern);
                }
                for (int count = reader.ReadByte(), i = 0; i < count; i++)
                {
                    byte index = reader.ReadByte();
                    UserPlayPattern playPattern = quickMatchRecord[index].playPattern;
                    OnRead_USER_PLAYPATTERN_PATH(reader, ref playPattern);
                }
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_PLAYPATTERN_LEAGUE(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_LEAGUE))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_LEAGUE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// Uses the same layout as the MyClub play-pattern reply, but userRecord is used as passed
        /// with no null replacement, so the caller must supply a Record.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_PLAYPATTERN_LEAGUE(PacketRead reader, ref bool isLeagueCreate, ref User.Record userRecord)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYPATTERN_LEAGUE);
            WaitingUI.Active(false, null);
            isLeagueCreate = false;
            Result result = new Result(reader);
            if (result.isOK)
            {
                reader.ReadInt32();
                isLeagueCreate = 1 == reader.ReadByte();
                for (int i = 0; i < 18; i++)
                {
                    userRecord.pitcherRecord[i] = reader.ReadInt32();
                }
                for (int j = 0; j < 18; j++)
                {
                    userRecord.batterRecord[j] = reader.ReadInt32();
                }
                UserPlayPattern playPattern = userRecord.playPattern;
                OnRead_USER_PLAYPATTERN(reader, ref playPattern);
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_GAMEINFO(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        /// <summary>
        /// The account fields are assigned straight from the stream in wire order. The two
        /// challenge achievements are rebuilt as new AchievementState values that keep the max
        /// already held and take the current counts from the packet. For versus entries only type,
        /// rank and rank value reach SetVersusInfo; the win, draw, lose and extra values are read
        /// just to hold position.
        /// </summary>
        public static Result OnRecv_A_ACCOUNT_GAMEINFO(PacketRead reader, ref UserInfoBoxUI.SetInfo.Account account, ref MyClub.Versus versus, ref UserInfoBoxUI.SetInfo.ChallengeInfo challenge)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_GAMEINFO);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                account.accountID = reader.ReadInt32();
                account.division = reader.ReadByte();
                account.accountName = reader.ReadString();
                account.emblemTID = reader.ReadInt32();
                account.skinTID = reader.ReadInt32();
                account.accountExp = reader.ReadInt64();
                account.achievementCompleteCount = reader.ReadInt32();
                account.isMyClubCreate = 1 == reader.ReadByte();
                account.myClubOverall = reader.ReadByte();
                int weeklyRank = reader.ReadInt32();
                int seasonAchievement = reader.ReadInt32();
                int myCurrent = reader.ReadInt32();
                int allUserCurrent = reader.ReadInt32();
                challenge.weeklyRank = weeklyRank;
                challenge.myAchievement = new Challenge.AchievementState(Challenge.Achievement.My, myCurrent, challenge.myAchievement.max);
                challenge.allUserAchievement = new Challenge.AchievementState(Challenge.Achievement.AllUser, allUserCurrent, challenge.allUserAchievement.max);
                byte versusCount = reader.ReadByte();
                for (int i = 0; i < versusCount; i++)
                {
                    byte versusType = reader.ReadByte();
                    int winCount = reader.ReadInt32();
                    int drawCount = reader.ReadInt32();
                    int loseCount = reader.ReadInt32();
                    int currRank = reader.ReadInt32();
                    int currRankValue = reader.ReadInt32();
                    int extraValue = reader.ReadInt32();
                    versus.SetVersusInfo(versusType, currRank, currRankValue);
                }
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_CHANGE_NAME(string accountName)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_CHANGE_NAME))
            {
                return Result.Locked;
            }
            // The overlay stays up and the lock stays held until OnRecv_A_ACCOUNT_CHANGE_NAME
            // runs.
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_CHANGE_NAME, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(accountName);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_CHANGE_NAME(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_CHANGE_NAME);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // The three reserved ints between the change count and the currencies must be read
                // to reach gold, cash and mileage. This reply sets money with SetMoney, where the
                // load used SetMoneyWithoutSave.
                string accountName = reader.ReadString();
                int changeNameCount = reader.ReadInt32();
                int reserved1 = reader.ReadInt32();
                int reserved2 = reader.ReadInt32();
                int reserved3 = reader.ReadInt32();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();
                Singleton<UserInfo>.Inst.account.accountName = accountName;
                Singleton<UserInfo>.Inst.SetNameChangeCount(changeNameCount);
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Gold, gold);
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Cash, cash);
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.Mileage, mileage);
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_EQUIP_SKIN(int uiSKinTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_SKIN))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_SKIN, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(uiSKinTID);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_EQUIP_SKIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_SKIN);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // The reply carries the TID, a state byte, the remaining time and the update time.
                // The state counts as true only when it is exactly 1.
                int nTID = reader.ReadInt32();
                byte state = reader.ReadByte();
                short remainTime = reader.ReadInt16();
                int updateTime = reader.ReadInt32();
                Singleton<UserInfo>.Inst.skinMgr.Equip(nTID, 1 == state, remainTime, updateTime);
            }
            return result;
        }

        public static Result OnSend_R_ACCOUNT_EQUIP_EMBLEM(int emblemTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_EMBLEM))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_EMBLEM, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(emblemTID);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_ACCOUNT_EQUIP_EMBLEM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_EQUIP_EMBLEM);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK)
            {
                // Uses the same four-field layout and the same 1-only state rule as the skin equip
                // reply, applied to emblemMgr.
                int nTID = reader.ReadInt32();
                byte state = reader.ReadByte();
                short remainTime = reader.ReadInt16();
                int updateTime = reader.ReadInt32();
                Singleton<UserInfo>.Inst.emblemMgr.Equip(nTID, 1 == state, remainTime, updateTime);
            }
            return result;
        }

        /// <summary>
        /// Follows the same steps as the other playboard requests: the lock for
        /// R_ACCOUNT_PLAYBOARD_MASTERY, the waiting overlay, and a single gameIndex as the payload.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_PLAYBOARD_MASTERY(int gameIndex)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(gameIndex);
            return !writer.SendPacketEx(false) ? Result.Failed : Result.OK;
        }
    }
}
