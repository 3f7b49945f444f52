/*
 * Builds and parses the client's versus-mode packets, with each request sender paired with the
 * reply handler that reads its answer. A request sender takes a per-protocol lock through
 * Packet.Lock, shows the waiting UI and serializes its fields in a fixed order. The matching reply
 * handler releases that lock and hides the UI, then builds a Result from the reader and reads the
 * payload only when that Result is OK. Parsed values go straight into shared state on myClubMgr
 * and userInfo, or back to the caller through out parameters. Notification senders (N_) and event
 * readers (E_) take no lock, and the last handler turns the server's match setup into loaders for
 * the versus match data manager.
 */
namespace Net
{
    using System.Collections.Generic;

    using Manage;
    using MyClub;

    public static partial class GProtocol
    {
        /// <summary>
        /// Reports the end of a highlight match using the game result held by matchDataMgr. It
        /// sends the user's side, both scores, the user's own win, draw or loss, the three pitcher
        /// decisions, and per-player records for the user's team only.
        /// </summary>
        static public Result OnSend_R_VERSUS_HIGHLIGHT_MATCH_END()
        {
            var gameResult = myClubMgr.versus.matchDataMgr.gameResult;
            // With no finished game result there is nothing to report, so the method fails before
            // taking the lock, and the protocol stays free for a later call.
            if (gameResult == null || gameResult.gameScore == null)
            {
                return Result.Failed;
            }

            // Lock returns false while a request of this type is still pending. Only the reply
            // handler unlocks it, so a second call before the answer arrives returns Locked and
            // sends nothing.
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            // The packet is unencrypted, and the server reads its fields strictly in the order
            // they are serialized below, so any reordering changes the meaning of every later
            // field.
            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            // These three settings are sent as fixed values and are not taken from any state.
            var GameSkipType = (byte)0;// 스킵 타입
            var SkipPace = (byte)9;// 스킵 페이스
            var GameSpeed = (byte)0;

            write.Serialize(GameSkipType);
            write.Serialize(SkipPace);
            write.Serialize(GameSpeed);

            // The user's field is sent as a byte. The same field then decides which delta score is
            // judged below and which team record is sent.
            write.Serialize((byte)myClubMgr.versus.highlight.matchInfo.GetUserField());
            write.Serialize((short)gameResult.awayScore);
            write.Serialize((short)gameResult.homeScore);
            if (myClubMgr.versus.highlight.matchInfo.GetUserField() == FieldType.Away)
            {
                // The nested conditional judges the user's delta: above zero is Win, exactly zero
                // is Draw, below zero is Losee. For example, an awayDeltaScore of 2 gives Win, 0
                // gives Draw and -1 gives Losee.
                write.Serialize(gameResult.awayDeltaScore >= 0 ? gameResult.awayDeltaScore > 0 ? (byte)RecordResult.Win : (byte)RecordResult.Draw : (byte)RecordResult.Losee);
            }
            else
            {
                write.Serialize(gameResult.homeDeltaScore >= 0 ? gameResult.homeDeltaScore > 0 ? (byte)RecordResult.Win : (byte)RecordResult.Draw : (byte)RecordResult.Losee);
            }

            write.Serialize(gameResult.winPitcherTID);
            write.Serialize(gameResult.losePitcherTID);
            write.Serialize(gameResult.savePitcherTID);

            // Only the user's own team record is sent. The opponent's batter and pitcher records
            // never leave the client here.
            var teamRecord = myClubMgr.versus.highlight.matchInfo.GetUserField() == FieldType.Away ? gameResult.awayTeamRecord : gameResult.homeTeamRecord;

            var count = teamRecord.batterRecords.Count;
            // The count is written as a single byte, which holds 0 to 255. The loop below writes
            // every entry in the list regardless of that limit.
            write.Serialize((byte)count);
            for (var i = 0; i < count; ++i)
            {
                write.Serialize(teamRecord.batterRecords[i].uniqueID);
                // Each record always sends exactly 18 values, indexes 0 to 17, each narrowed to a
                // short. The record array must therefore hold at least 18 entries.
                for (var j = 0; j < 18; ++j)
                {
                    write.Serialize((short)teamRecord.batterRecords[i].record[j]);
                }
            }

            count = teamRecord.pitcherRecords.Count;
            write.Serialize((byte)count);
            for (var i = 0; i < count; ++i)
            {
                // The pitcher section repeats the batter layout: a unique ID followed by 18 short
                // values for each pitcher.
                write.Serialize(teamRecord.pitcherRecords[i].uniqueID);
                for (var j = 0; j < 18; ++j)
                {
                    write.Serialize((short)teamRecord.pitcherRecords[i].record[j]);
                }
            }

            write.Serialize((byte)0);

            write.Serialize((byte)0);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Reads the highlight match reply: experience gained per player, ranking and points,
        /// rewards, and finally the account's new money and experience. It fills matchResult for
        /// display and updates the roster, rank and account state in place.
        /// </summary>
        static public Result OnRecv_A_VERSUS_HIGHLIGHT_MATCH_END(
            PacketRead reader,
            out MyClubVersusMatchResult matchResult)
        {
            // The lock and the waiting UI are released before the Result is even read, so they are
            // freed whether the server reports success or failure.
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_HIGHLIGHT_MATCH_END);
            WaitingUI.Active(false);

            // matchResult is never null on return. On failure its fields simply stay at their
            // defaults.
            matchResult = new MyClubVersusMatchResult();

            // The Result constructor consumes the status from the reader first. The payload
            // follows only when the status is OK, which is why every read below sits inside that
            // check.
            var result = new Result(reader);

            if (result.isOK == true)
            {
                var playerExpCount = reader.ReadByte(); // 선수 경험치 카운트
                // Clearing the reward and sizing it for this match's entry count comes before any
                // AddPlayerExp, so experience entries from an earlier match cannot carry over.
                myClubMgr.versus.gameReward.Clear();
                myClubMgr.versus.gameReward.NewPlayerExp(playerExpCount);

                for (var i = 0; i < playerExpCount; ++i)
                {
                    var playerUID = reader.ReadInt32(); // 선수UID
                    var playerExp = reader.ReadInt32(); // 경험치

                    // A UID that is not in the roster, or a card without myClubInfo, is skipped.
                    // Both ints for that entry were already read, so the reader stays aligned for
                    // the next entry.
                    var card = myClubMgr.roster.FindCard(playerUID);
                    if (card != null && card.myClubInfo != null)
                    {
                        // The current training experience is captured into the reward before
                        // AddExp raises it, so the reward keeps the value from before this match's
                        // gain.
                        myClubMgr.versus.gameReward.AddPlayerExp(card, playerExp, card.myClubInfo.training.exp, 0);
                        card.myClubInfo.training.AddExp(playerExp);
                    }
                }

                // These fields must be read in exactly this order and width (ints, a byte, an int,
                // then a long) to match the server layout, even where a value is not used
                // afterward.
                var gameRanking = reader.ReadInt32(); // 게임 랭킹
                var winPoint = reader.ReadInt32(); // 승리 포인트
                var successPoint = reader.ReadInt32(); // 업적 포인트
                var prestigePoint = reader.ReadInt32(); // 명성치
                var premiumPoint = reader.ReadInt32(); // 프리미엄 포인트
                var recordResult = reader.ReadByte(); // 결과
                var matchReward = reader.ReadInt32(); // 승리 보상
                var extraReward = reader.ReadInt64();

                var continueWin = reader.ReadByte(); // 연승 횟수
                var accountExp = reader.ReadInt32(); // 계정 경험치
                var recordResult2 = reader.ReadByte(); // 경기 결과
                var recordReward = reader.ReadInt32();

                matchResult.resultPoint = winPoint;
                matchResult.successPoint = successPoint;
                matchResult.totalPoint = prestigePoint;
                // prevPoint is taken from curRank before SetRank below overwrites it. If the two
                // lines swapped, the previous and new points would show the same value.
                matchResult.prevPoint = myClubMgr.versus.highlight.curRank.winPoint;
                matchResult.resultReward = matchReward;
                // The 64-bit extra reward is narrowed to int, so only its low 32 bits are kept.
                matchResult.extraReward = (int)extraReward;
                matchResult.recordReward = recordReward;
                // prevExp must be captured before accountExp is replaced further down. Otherwise
                // the before and after experience would be identical.
                matchResult.prevExp = userInfo.account.accountExp;
                // The new ranking and premium point are written into the current rank with type 4.
                myClubMgr.versus.highlight.curRank.SetRank(4, gameRanking, premiumPoint);

                var goods = (long)reader.ReadInt64();
                var itemCount = (int)reader.ReadByte();
                for (var i = 0; i < itemCount; ++i)
                {
                }

                // The gold, cash, mileage and experience values are absolute totals from the
                // server. They replace the local values rather than being added to them.
                var gold = (long)reader.ReadInt64();
                var cash = (long)reader.ReadInt64();
                var mileage = (long)reader.ReadInt64();
                var exp = (long)reader.ReadInt64();

                userInfo.account.accountExp = exp;
                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);
            }

            return result;
        }

        /// <summary>
        /// Sends the given game index to request one user's lineup. The reply is handled by
        /// OnRecv_A_VERSUS_USER_LINEUP.
        /// </summary>
        static public Result OnSend_R_VERSUS_USER_LINEUP(
            int nGameIndex)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_USER_LINEUP,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize(nGameIndex);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Rebuilds another user's lineup from the reply: account and cosmetic IDs, a new roster
        /// with training and attribute data, lineup moves, the head staff, and per-mode records. It
        /// yields null when the server reports failure.
        /// </summary>
        static public Result OnRecv_A_VERSUS_USER_LINEUP(PacketRead reader, out UserLineupInfo userLineupInfo)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_USER_LINEUP);
            WaitingUI.Active(false);

            // userLineupInfo stays null on failure, so callers must check it before use.
            userLineupInfo = null;

            var result = new Result(reader);

            if (result.isOK)
            {
                userLineupInfo = new UserLineupInfo();

                userLineupInfo.account = new User.Account();
                userLineupInfo.account.accountID = (int)reader.ReadInt32();
                userLineupInfo.account.accountExp = (long)reader.ReadInt64(); // 계정 경험치
                userLineupInfo.teamGroupTID = (byte)reader.ReadByte();
                userLineupInfo.account.accountName = (string)reader.ReadString();
                userLineupInfo.emblemTID = (int)reader.ReadInt32();
                userLineupInfo.uniformTID = (int)reader.ReadInt32();
                userLineupInfo.uniformEffTID = (int)reader.ReadInt32();
                userLineupInfo.patchTID = (int)reader.ReadInt32();
                userLineupInfo.patchEffTID = (int)reader.ReadInt32();

                // A fresh Roster is filled in two passes. Every player is first built into its
                // inventory, and only afterwards moved into lineup slots. The move pass therefore
                // depends on the build pass having created each UID.
                userLineupInfo.teamRoster = new Roster();

                var playerCount = (byte)reader.ReadByte();
                for (var i = 0; i < playerCount; ++i)
                {
                    var playerTID = (int)reader.ReadInt32(); // 로스터 슬롯의 선수 TID
                    var playerUID = (int)reader.ReadInt32();
                    var conditionValue = (int)reader.ReadInt32();
                    var conditionLevel = (byte)reader.ReadByte();
                    var isStartor = (byte)reader.ReadByte();

                    // BuildToInven may return null. All of that player's fixed-size training and
                    // attribute reads below still run, so the reader stays aligned even when the
                    // player is dropped.
                    var playerBase = userLineupInfo.teamRoster.BuildToInven(playerTID, playerUID);
                    if (playerBase != null)
                    {
                        playerBase.MyClubInfoInit();
                    }

                    // Every player carries exactly 21 training bytes. The loop index is cast to
                    // PlayerDetailStat to select the stat each byte belongs to.
                    for (var j = 0; j < 21; ++j)
                    {
                        var training = (byte)reader.ReadByte();
                        if (playerBase != null)
                        {
                            playerBase.myClubTrainingStatus.Add((PlayerDetailStat)j, training);
                        }
                    }

                    // Every player carries exactly three attribute levels, built by index 0, 1 and
                    // 2.
                    for (var j = 0; j < 3; ++j)
                    {
                        var level = (int)reader.ReadInt32();
                        if (playerBase != null)
                        {
                            playerBase.myClubInfo.attribute.Build(j, level);
                        }
                    }

                    if (playerBase != null)
                    {
                        // Condition is applied last, after training and attributes are set, using
                        // the current day of the week from Manage.Utility.
                        playerBase.ApplyCondition(conditionValue, conditionLevel, Manage.Utility.dayOfWeek);
                    }
                }

                var invenToLineupCount = (byte)reader.ReadByte(); // 보관함 <-> 라인업 이동 슬롯 개수
                for (var i = 0; i < invenToLineupCount; ++i)
                {
                    var playerUID = (int)reader.ReadInt32(); // 선수 UID
                    var dstLineupCount = (byte)reader.ReadByte();
                    var dstLineupSlot = (byte)reader.ReadByte(); // 라인업 이동 슬롯 위치

                    // The byte named dstLineupCount is passed as the PlayerPosition, and
                    // dstLineupSlot as the slot. The move only finds players that the inventory
                    // pass above already built.
                    userLineupInfo.teamRoster.MoveInvenToLineup(playerUID, dstLineupSlot, (PlayerPosition)dstLineupCount);
                }

                var staffCount = (byte)reader.ReadByte(); // 스탭 개수
                for (var i = 0; i < staffCount; ++i)
                {
                    var staffSlotType = (byte)reader.ReadByte(); // 스탭 슬롯 타입
                    var staffTID = (int)reader.ReadInt32(); // 스탭 TID
                    var staffGrade = (byte)reader.ReadByte(); // 스탭 등급

                    // Only staff entries with slot type 0 are stored, and when several have type 0
                    // the last one wins. Entries of other slot types are read but not kept.
                    if (staffSlotType == 0)
                    {
                        userLineupInfo.staffTID = staffTID;
                        userLineupInfo.staffGrade = staffGrade;
                    }
                }

                // Each record block is one type byte followed by seven ints. Type 3 goes to
                // actionRec and type 4 to highlightRec. Any other type is fully read but not
                // stored.
                var rewardCount = (short)reader.ReadByte();
                for (var i = 0; i < rewardCount; ++i)
                {
                    var recordType = (byte)reader.ReadByte();

                    var rec = new UserLineupInfo.Record();

                    rec.winCount = (int)reader.ReadInt32();
                    rec.drawCount = (int)reader.ReadInt32();
                    rec.loseCount = (int)reader.ReadInt32();
                    rec.winPoint = (int)reader.ReadInt32();
                    rec.streakCount = (int)reader.ReadInt32();
                    var pointRanking = (int)reader.ReadInt32();
                    rec.prevRank = (int)reader.ReadInt32();

                    if (recordType == 3)
                    {
                        userLineupInfo.actionRec = rec;
                    }
                    else if (recordType == 4)
                    {
                        userLineupInfo.highlightRec = rec;
                    }
                }

                var recordPitCount = (byte)reader.ReadByte();
                for (var i = 0; i < recordPitCount; ++i)
                {
                    var playerUID = (byte)reader.ReadByte();
                    for (var j = 0; j < 18; ++j)
                    {
                        var record = reader.ReadInt32();
                    }
                }

                var recordBatCount = (byte)reader.ReadByte();
                for (var i = 0; i < recordBatCount; ++i)
                {
                    var playerUID = (byte)reader.ReadByte(); // 선수 UID
                    for (var j = 0; j < 18; ++j)
                    {
                        var record = reader.ReadInt32();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Requests one page of user team rankings for the given rank type and bt type. The page
        /// number is sent as an int.
        /// </summary>
        static public Result OnSend_R_VERSUS_USER_TOP_RANK(
            byte rankType,
            byte btType,
            int nPage)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize(rankType);
            write.Serialize(btType);
            write.Serialize(nPage);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Returns the ranking type, a sorted list of teams, and the caller's own record type,
        /// point and ranking. On failure these stay zero and the list stays empty but non-null.
        /// </summary>
        static public Result OnRecv_A_VERSUS_USER_TOP_RANK(PacketRead reader,
            out int type,
            out List<VersusMatchTeam> outLst,

            out int recordType,
            out int recordPoint, out int recordRanking)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_USER_TOP_RANK);
            WaitingUI.Active(false);

            type = 0;

            recordType = 0;
            recordPoint = 0;
            recordRanking = 0;

            outLst = new List<VersusMatchTeam>();

            var result = new Result(reader);

            if (result.isOK)
            {
                recordType = (int)reader.ReadByte();

                // The rank type used for type and SetRank comes from the reply, not from the
                // request that was sent.
                var rankType = (byte)reader.ReadByte();
                var rankPage = (int)reader.ReadInt32();

                recordRanking = (int)reader.ReadInt32();
                recordPoint = (int)reader.ReadInt32();

                var rankCount = (byte)reader.ReadByte();
                for (var i = 0; i < rankCount; ++i)
                {
                    var userKey = (int)reader.ReadInt32();
                    var rankingPoint = (int)reader.ReadInt32();
                    var name = (string)reader.ReadString();

                    // The byte read here is stored as the team's teamGroupTID.
                    var playerCardTID = (byte)reader.ReadByte();
                    var emblemTID = (int)reader.ReadInt32();
                    var teamPoint = (int)reader.ReadInt32();

                    var matchTeam = new VersusMatchTeam();
                    matchTeam.userKey = userKey;
                    matchTeam.name = name;
                    matchTeam.emblem = emblemTID;
                    matchTeam.teamGroupTID = playerCardTID;
                    // Each team's rank is set from the reply's rank type, the ranking point and
                    // the team point.
                    matchTeam.rank.SetRank(rankType, rankingPoint, teamPoint);
                    outLst.Add(matchTeam);
                }

                type = (int)rankType;
                // Sorting by CompareByRank after every entry is added means the list order does
                // not depend on the order the server sent.
                outLst.Sort(VersusMatchTeam.CompareByRank);
            }

            return result;
        }

        /// <summary>
        /// Requests a page of pitcher player rankings. type and recordType are narrowed to bytes,
        /// so only their low eight bits are sent.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLAYER_PITCHER_TOP_RANK(
            int type, int recordType, int page)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize((byte)type);
            write.Serialize((byte)recordType);
            write.Serialize(page);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Reads a pitcher ranking page into a VersusTopRank that is never null, even on failure.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLAYER_PITCHER_TOP_RANK(PacketRead reader, out VersusTopRank data)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLAYER_PITCHER_TOP_RANK);
            WaitingUI.Active(false);

            data = new VersusTopRank();

            var result = new Result(reader);

            if (result.isOK)
            {
                data.versusType = reader.ReadByte();
                data.recordType = reader.ReadByte();
                var rankPage = reader.ReadInt32();

                // isPitcher is fixed to true here, so consumers can tell this list from the batter
                // ranking, which shares the same layout.
                data.isPitcher = true;
                var count = reader.ReadByte();
                for (var i = 0; i < count; ++i)
                {
                    var info = new VersusTopRankInfo();

                    info.userKey = reader.ReadInt32();
                    info.rank = reader.ReadInt32();
                    info.name = reader.ReadString();
                    info.cardTID = reader.ReadInt32();
                    info.teamGroupTID = reader.ReadByte();
                    info.emblem = reader.ReadInt32();
                    info.point = reader.ReadInt32();
                    // Build runs only after all of the entry's fields are set, and before the
                    // entry is added to the list.
                    info.Build();

                    data.Add(info);
                }

                // Entries are re-sorted by rank after the whole page is read, independent of the
                // order they arrived in.
                data.SortByRank();
            }

            return result;
        }

        /// <summary>
        /// Same request layout as the pitcher ranking, sent under the batter protocol.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLAYER_BATTER_TOP_RANK(
            int type, int recordType, int page)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize((byte)type);
            write.Serialize((byte)recordType);
            write.Serialize(page);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Reads a batter ranking page with the same field layout as the pitcher reply.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLAYER_BATTER_TOP_RANK(PacketRead reader, out VersusTopRank data)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLAYER_BATTER_TOP_RANK);
            WaitingUI.Active(false);

            data = new VersusTopRank();

            var result = new Result(reader);

            if (result.isOK)
            {
                data.versusType = reader.ReadByte();
                data.recordType = reader.ReadByte();
                var rankPage = reader.ReadInt32();

                // isPitcher is false for this list, and is the only difference from the pitcher
                // reader's output.
                data.isPitcher = false;
                var count = reader.ReadByte();
                for (var i = 0; i < count; ++i)
                {
                    var info = new VersusTopRankInfo();

                    info.userKey = reader.ReadInt32();
                    info.rank = reader.ReadInt32();
                    info.name = reader.ReadString();
                    info.cardTID = reader.ReadInt32();
                    info.teamGroupTID = reader.ReadByte();
                    info.emblem = reader.ReadInt32();
                    info.point = reader.ReadInt32();
                    info.Build();

                    data.Add(info);
                }

                data.SortByRank();
            }

            return result;
        }

        /// <summary>
        /// Requests one card's versus season records. The int flag is narrowed to a byte before
        /// sending.
        /// </summary>
        static public Result OnSend_R_MYCLUB_CARD_RECORD_VERSUS(int cardUID, int isPitcher)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize(cardUID);
            write.Serialize((byte)isPitcher);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Returns exactly two records: slot 0 for Action and slot 1 for Highlight.
        /// </summary>
        static public Result OnRecv_A_MYCLUB_CARD_RECORD_VERSUS(PacketRead reader, out List<DetailMyClubRecord> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_RECORD_VERSUS);
            WaitingUI.Active(false);

            // Both slots are pre-filled with default records before the Result is read. Callers
            // always get two entries, even on failure or when the server omits a mode, and only
            // records filled in below have isVaild set.
            lst = new List<DetailMyClubRecord>();
            for (var i = 0; i < 2; ++i)
            {
                lst.Add(new DetailMyClubRecord());
            }

            var result = new Result(reader);

            if (result.isOK)
            {
                var playerUID = (int)reader.ReadInt32(); // 선수 UID
                // Only a byte equal to 1 means pitcher. Any other value is treated as a batter.
                var isPitcher = (bool)((reader.ReadByte() == 1) ? true : false);
                var versusTypeCount = (byte)reader.ReadByte();
                for (var i = 0; i < versusTypeCount; ++i)
                {
                    var rec = new DetailMyClubRecord();
                    rec.isVaild = true;
                    rec.isPitcher = isPitcher;
                    rec.gameType = (VersusType)reader.ReadByte();
                    // Each mode carries 18 int16 values. The loop index is cast to the record's
                    // Type enum to pick the stat each value fills.
                    if (isPitcher == true)
                    {
                        for (var j = 0; j < 18; ++j)
                        {
                            rec.pitRec.SetRecord((PitcherRecord.Type)j, (short)reader.ReadInt16());
                        }
                    }
                    else
                    {
                        for (var j = 0; j < 18; ++j)
                        {
                            rec.batRec.SetRecord((BatterRecord.Type)j, (short)reader.ReadInt16());
                        }
                    }

                    // A record whose game type is neither Action nor Highlight is read but not
                    // kept. If a type repeats, the later record overwrites the earlier one.
                    if (rec.gameType == VersusType.Action)
                    {
                        lst[0] = rec;
                    }

                    if (rec.gameType == VersusType.Highlight)
                    {
                        lst[1] = rec;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Starts a placement match for the given versus type, sent as a byte.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLACEMENT_MATCH_START(VersusType versusType)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            write.Serialize((byte)versusType);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// On success, reads the versus type byte and then hands the reader to
        /// OnRead_MATCH_GAME_INFO, which continues from the next byte. The type must be consumed
        /// first to keep the two in step.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLACEMENT_MATCH_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_START);
            WaitingUI.Active(false);

            var result = new Result(reader);

            if (result.isOK == true)
            {
                var versusType = (VersusType)reader.ReadByte();
                OnRead_MATCH_GAME_INFO(reader);
            }

            return result;
        }

        /// <summary>
        /// The request carries no payload beyond its protocol type, and its reply handler reads
        /// only the Result.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLACEMENT_PLAYER_CHANGE()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        static public Result OnRecv_A_VERSUS_PLACEMENT_PLAYER_CHANGE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_PLAYER_CHANGE);
            WaitingUI.Active(false);

            var result = new Result(reader);

            if (result.isOK == true)
            {
            }

            return result;
        }

        /// <summary>
        /// The N_ notification senders take no lock and show no waiting UI, so they do not wait on
        /// any reply before another send.
        /// </summary>
        static public Result OnSend_N_VERSUS_PLACEMENT_SKIPPED()
        {
            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.N_VERSUS_PLACEMENT_SKIPPED,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        static public Result OnSend_N_VERSUS_PLACEMENT_TURNEND()
        {
            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.N_VERSUS_PLACEMENT_TURNEND,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        static public Result OnSend_N_VERSUS_PLACEMENT_HOLDCONDITION()
        {
            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.N_VERSUS_PLACEMENT_HOLDCONDITION,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Reports a placement match result: versus type, the user's field, the opponent team TID
        /// and both scores. matchDataMgr.gameResult must already be set before this is called.
        /// </summary>
        static public Result OnSend_R_VERSUS_PLACEMENT_MATCH_END(VersusType versusType)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END) == false)
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var write = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END,
                PACKET_ENCRYPT_TYPE.pET_NONE);

            var gameResult = myClubMgr.versus.matchDataMgr.gameResult;

            write.Serialize((byte)versusType);
            // The field and team TID are written as ints here, unlike the one-byte field sent at
            // the highlight match end.
            write.Serialize((int)myClubMgr.placementMatch.myTeam.field);
            write.Serialize((int)myClubMgr.placementMatch.opTeam.teamTID);
            write.Serialize((short)gameResult.awayScore);
            write.Serialize((short)gameResult.homeScore);

            if (write.SendPacketEx() == false)
            {
                return Result.Failed;
            }

            return Result.OK;
        }

        /// <summary>
        /// Stores one placement match's outcome into placementMatchRec for its versus type.
        /// </summary>
        static public Result OnRecv_A_VERSUS_PLACEMENT_MATCH_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_PLACEMENT_MATCH_END);
            WaitingUI.Active(false);

            var result = new Result(reader);

            if (result.isOK)
            {
                var versusType = (VersusType)reader.ReadByte();
                var matchNo = (int)reader.ReadInt32();
                var result2 = (byte)reader.ReadByte();
                var opTeamTID = (int)reader.ReadInt32();
                var awayScore = (short)reader.ReadInt16(); // 경기결과 점수
                var homeScore = (short)reader.ReadInt16(); // 경기결과 점수

                var data = new PlacementMatch.Data();
                data.matchNo = matchNo;
                data.result = result2;
                data.opTeamTID = opTeamTID;
                data.awayScore = awayScore;
                data.homeScore = homeScore;

                // Match numbers arrive 1-based and are stored 0-based. For example, matchNo 1 goes
                // to index 0 and matchNo 3 to index 2.
                myClubMgr.placementMatchRec.Set(versusType, (matchNo - 1), data);
            }

            return result;
        }

        /// <summary>
        /// An event pushed by the server, with no lock to release. It reads the versus type, result
        /// and bonus reward, then opens the placement result UI directly.
        /// </summary>
        static public Result OnRecv_E_VERSUS_PLACEMENT_RESULT(PacketRead reader)
        {
            var versusType = (VersusType)reader.ReadByte();
            var recordResult = (int)reader.ReadInt32();
            var bonusReward = (int)reader.ReadInt32(); // 보상

            MyClubVersusPlacementMatchResultUI.Open(versusType, recordResult, bonusReward);

            return Result.OK;
        }

        /// <summary>
        /// Turns the server's match setup into a DataLoader and a GameLoader for a networked Action
        /// match, applies both to the versus match data manager, and records a VersusMatchInfo for
        /// the action mode. Every section is read strictly in the order the server wrote it, so
        /// each helper call below must keep its position.
        /// </summary>
        static public void OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB(PacketRead reader)
        {
            // The header fields come first. Each one is read in order, whether or not it is used
            // below, so that the team sections start at the right offset.
            var fieldType = (byte)reader.ReadByte(); // 필드 타입
            var weatherTimeType = (byte)reader.ReadByte(); // 날씨 시간 설정 타입
            var inningCountType = (byte)reader.ReadByte(); // 이닝 타입
            var modeType = (byte)reader.ReadByte(); // 승부치기 설정
            var autoSkipType = (byte)reader.ReadByte();
            var stadiumTID = reader.ReadInt32(); // 경기장 
            var weatherTID = reader.ReadInt32(); // 날씨
            var timeTID = reader.ReadInt32(); // 시간
            var starter = reader.ReadByte();
            var playSpeed = reader.ReadByte();
            var playInning = reader.ReadByte();
            var statusCount = reader.ReadByte();
            var status = reader.ReadByte();
            Match.DataLoader dataLoader;
            Match.GameLoader gameLoader;
            PlayTypeSettingData playTypeSetting;

            dataLoader = new Match.DataLoader();
            gameLoader = new Match.GameLoader();
            // Net mode with the Play play type, and the inning count to play taken from the
            // header.
            gameLoader.isNetMode = true;
            gameLoader.playType = Match.PlayType.Play;
            gameLoader.playInning = playInning;
            // The game number comes from the action mode's match count, and the season number from
            // the versus state.
            dataLoader.gameNo = myClubMgr.versus.action.matchCount;
            dataLoader.seasonNo = myClubMgr.versus.seasonNo;
            dataLoader.gameRule = Match.BallCountRule.Normal;
            dataLoader.stadiumTID = stadiumTID;
            dataLoader.weatherTID = weatherTID;
            dataLoader.timeTID = timeTID;
            playTypeSetting = null;
            // inningCountType 1, 4 and 9 map to the matching inning rules, and 0 maps to
            // tie-breaking. Any other value leaves playTypeSetting null, so startInning and
            // endInning keep the DataLoader's defaults.
            switch (inningCountType)
            {
                case 1: playTypeSetting = PlayTypeSettingTBL.GetData(PlayRuleType.Inning1); break;
                case 4: playTypeSetting = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4); break;
                case 9: playTypeSetting = PlayTypeSettingTBL.GetData(PlayRuleType.Inning9); break;
                case 0: playTypeSetting = PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking); break;
            }

            if (playTypeSetting != null)
            {
                dataLoader.startInning = playTypeSetting.startInning;
                dataLoader.endInning = playTypeSetting.endInning;
            }

            // The module type is set to NetPlay and the server's match status is applied before
            // any team data is read.
            myClubMgr.versus.matchDataMgr.SetModuleType(Match.PlayModuleType.NetPlay);
            myClubMgr.versus.OnStatus((Match.MatchStatus)status);

            dataLoader.awayTeamData.userID = reader.ReadInt32();
            dataLoader.awayTeamData.teamName = reader.ReadString();
            dataLoader.awayTeamData.teamTID = reader.ReadInt32();
            dataLoader.awayTeamData.teamUniformTID = reader.ReadInt32();
            var awayEmblemBgTID = reader.ReadInt32();
            var awayEmblemTypeTID = reader.ReadInt32();
            var awayEmblemMarkTID = reader.ReadInt32();
            var awayEmblemTID = reader.ReadInt32();
            dataLoader.awayTeamData.countryCode = (byte)reader.ReadByte();
            // A team counts as the user's when its userID equals the local account ID. In that
            // case the local emblemTID replaces the one the server sent. For example, if the away
            // userID matches, the away emblem shown is the user's own.
            dataLoader.awayTeamData.isUserTeam = dataLoader.awayTeamData.userID == userInfo.accountID;
            dataLoader.awayTeamData.starter = reader.ReadByte();
            dataLoader.awayTeamData.emblemTID = !dataLoader.awayTeamData.isUserTeam ? awayEmblemTID : userInfo.emblemTID;
            var awayRetiredPlayer = reader.ReadByte();
            var awayRecentWin = reader.ReadInt32();
            var awayRecentLose = reader.ReadInt32();
            // Starts at 0 and is filled by OnRead_A_STAFF_MYCLUB further down.
            var awayHeadCoachTID = 0;

            gameLoader.awayTeamInfo.userID = dataLoader.awayTeamData.userID;
            gameLoader.awayTeamInfo.teamTID = dataLoader.awayTeamData.teamTID;

            TeamListData team;

            // A uniform TID of 0 falls back to the team table's default uniform. If the team is
            // not found in the table, the value stays 0.
            if (dataLoader.awayTeamData.teamUniformTID == 0)
            {
                team = TeamListTBL.GetData(dataLoader.awayTeamData.teamTID);
                if (team != null)
                {
                    dataLoader.awayTeamData.teamUniformTID = team.teamUniform;
                }
            }

            // The home team section repeats the away layout field for field.
            dataLoader.homeTeamData.userID = reader.ReadInt32();
            dataLoader.homeTeamData.teamName = reader.ReadString();
            dataLoader.homeTeamData.teamTID = reader.ReadInt32();
            dataLoader.homeTeamData.teamUniformTID = reader.ReadInt32();
            var homeEmblemBgTID = reader.ReadInt32();
            var homeEmblemTypeTID = reader.ReadInt32();
            var homeEmblemMarkTID = reader.ReadInt32();
            var homeEmblemTID = reader.ReadInt32();
            dataLoader.homeTeamData.countryCode = (byte)reader.ReadByte();
            dataLoader.homeTeamData.isUserTeam = dataLoader.homeTeamData.userID == userInfo.accountID;
            dataLoader.homeTeamData.starter = reader.ReadByte();
            dataLoader.homeTeamData.emblemTID = !dataLoader.homeTeamData.isUserTeam ? homeEmblemTID : userInfo.emblemTID;
            var homeRetiredPlayer = reader.ReadByte();
            var homeRecentWin = reader.ReadInt32();
            var homeRecentLose = reader.ReadInt32();
            var homeHeadCoachTID = 0;

            gameLoader.homeTeamInfo.userID = dataLoader.homeTeamData.userID;
            gameLoader.homeTeamInfo.teamTID = dataLoader.homeTeamData.teamTID;

            if (dataLoader.homeTeamData.teamUniformTID == 0)
            {
                team = TeamListTBL.GetData(dataLoader.homeTeamData.teamTID);
                if (team != null)
                {
                    dataLoader.homeTeamData.teamUniformTID = team.teamUniform;
                }
            }

            // The player lists must be read before the season records, because those records are
            // matched against the players read here. Away comes first in every pair.
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.awayTeamData.players);
            OnRead_A_MATCH_PLAYER_LIST_MYCLUB(reader, out dataLoader.homeTeamData.players);

            // Two change-log sections are read back to back, in the same away-then-home order as
            // the other pairs.
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);
            OnRead_A_PLAYER_CHANGE_LOG_MYCLUB(reader);

            // Four season record passes cover both values of the flag for each side, away first.
            // Each pass writes into gameLoader through ref.
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Away, dataLoader.awayTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Away, dataLoader.awayTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, false, FieldType.Home, dataLoader.homeTeamData.players, ref gameLoader);
            OnRead_A_SEASON_PLAYER_RECORD_MYCLUB(reader, true, FieldType.Home, dataLoader.homeTeamData.players, ref gameLoader);

            // The staff sections fill the two head coach TIDs that are applied to the players
            // below.
            OnRead_A_STAFF_MYCLUB(reader, ref awayHeadCoachTID);
            OnRead_A_STAFF_MYCLUB(reader, ref homeHeadCoachTID);

            // Recent team records go straight into the DataLoader's away and home record fields.
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.awayRecord);
            OnRead_A_TEAM_RECENT_RECORD_MYCLUB(reader, ref dataLoader.homeRecord);

            // The user's play pattern and the current game situation are the last sections read
            // from the packet.
            OnRead_A_MATCH_PLAYPATTERN(reader, ref gameLoader.userPlayPattern);

            OnRead_E_MATCH_GAME_RESULT_SITUATION(reader, out gameLoader.gameSituation);

            // Head coach and emblem effects are applied only after every section is read, so they
            // act on the complete player lists. The emblem background and mark TIDs are the two
            // applied as equipment.
            MyClub.Utility.OnActiveHeadCoach(awayHeadCoachTID, ref dataLoader.awayTeamData.players);
            MyClub.Utility.OnActiveEquip(awayEmblemBgTID, ref dataLoader.awayTeamData.players); // 엠블럼 배경
            MyClub.Utility.OnActiveEquip(awayEmblemMarkTID, ref dataLoader.awayTeamData.players);

            MyClub.Utility.OnActiveHeadCoach(homeHeadCoachTID, ref dataLoader.homeTeamData.players);
            MyClub.Utility.OnActiveEquip(homeEmblemBgTID, ref dataLoader.homeTeamData.players); // 엠블럼 배경
            MyClub.Utility.OnActiveEquip(homeEmblemMarkTID, ref dataLoader.homeTeamData.players);

            // The GameLoader is applied only when ApplyMatchData succeeds. The match info below is
            // built and set either way.
            if (dataLoader.ApplyMatchData(myClubMgr.versus.matchDataMgr))
            {
                myClubMgr.versus.matchDataMgr.ApplyGameLoader(gameLoader);
            }

            // The match info is always created as Action type. Each team's start pitcher is taken
            // from teamMgr after the apply step above, so it reflects whatever teamMgr holds at
            // that point.
            var matchInfo = new VersusMatchInfo(VersusType.Action);
            matchInfo.stadiumID = stadiumTID;
            var awayTeam = new VersusMatchTeam();
            awayTeam.userKey = dataLoader.awayTeamData.userID;
            awayTeam.teamTID = dataLoader.awayTeamData.teamTID;
            awayTeam.emblem = dataLoader.awayTeamData.emblemTID;
            awayTeam.pitcherIdx = dataLoader.awayTeamData.starter;
            awayTeam.name = dataLoader.awayTeamData.teamName;
            awayTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.awayTeam.startPitcher;
            // Each team's recent win and loss counts go into its rank with type 3.
            awayTeam.rank.SetRank(3, awayRecentWin, awayRecentLose);
            var homeTeam = new VersusMatchTeam();
            homeTeam.userKey = dataLoader.homeTeamData.userID;
            homeTeam.teamTID = dataLoader.homeTeamData.teamTID;
            homeTeam.emblem = dataLoader.homeTeamData.emblemTID;
            homeTeam.pitcherIdx = dataLoader.homeTeamData.starter;
            homeTeam.name = dataLoader.homeTeamData.teamName;
            homeTeam.pitcher = myClubMgr.versus.matchDataMgr.teamMgr.homeTeam.startPitcher;
            homeTeam.rank.SetRank(3, homeRecentWin, homeRecentLose);
            matchInfo.awayTeam = awayTeam;
            matchInfo.homeTeam = homeTeam;
            // Setting the match info on the action mode is the final step, after both loaders have
            // been handled.
            myClubMgr.versus.action.SetMatchInfo(matchInfo);
        }
    }
}
