/*
 * Builds outgoing packets and parses replies for mailbox rewards, match joining, matchmaking and
 * in-game turn traffic, as static members of the shared GProtocol class. A request method locks
 * its protocol type, shows the waiting UI and serializes fields in a fixed order. The matching
 * reply handler unlocks the same type, hides the waiting UI, reads a Result and parses the rest
 * only when that Result is OK. Notification sends such as turn end, hold condition and play type
 * take no lock and show no waiting UI. Private pack and read helpers turn records, situations,
 * stamina and play patterns into byte-counted arrays. The order of every Serialize and Read call
 * is the wire format, so a writer and its reader must change together.
 */
using UnityEngine;

using Match;

namespace Net
{
    public static partial class GProtocol
    {
#region * Mail *
        /// <summary>
        /// Claims a single mail's reward. The reply is parsed by OnRecv_A_MAILITEM_RECV, which
        /// releases the lock taken here.
        /// </summary>
        public static Result OnSend_R_MAILITEM_RECV(int mailUID)
        {
            // If a request of this type is still waiting for its reply, nothing is sent and the
            // waiting UI is left alone, so a second tap cannot send a duplicate claim.
            if (!Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_RECV))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_MAILITEM_RECV, PACKET_ENCRYPT_TYPE.pET_NONE);

            // Leads with a count byte of 1, so the packet has the same layout as the batch form in
            // OnSend_R_MAILITEM_RECV_ALL with one entry.
            pw.Serialize((byte) 1);
            pw.Serialize(mailUID);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Batch form of the claim. It uses the same protocol type and lock as the single claim, so
        /// the two can never be in flight together, and both are answered by
        /// OnRecv_A_MAILITEM_RECV.
        /// </summary>
        public static Result OnSend_R_MAILITEM_RECV_ALL(System.Collections.Generic.List<int> mailUIDs)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_RECV))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_MAILITEM_RECV, PACKET_ENCRYPT_TYPE.pET_NONE);

            // At most five IDs go into one packet. For example, with 8 mails the count byte is 5
            // and only mailUIDs[0] to mailUIDs[4] are written, so the rest need another request.
            // An empty list sends a count of 0 and no IDs.
            byte arraySize = (byte) Mathf.Min(5, mailUIDs.Count);

            pw.Serialize(arraySize);

            for (int i = 0; i < arraySize; i++)
                pw.Serialize(mailUIDs[i]);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Handles the claim reply for both the single and the batch request. mailRecvData stays
        /// null unless the server reports OK.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_RECV(PacketRead reader, out MailRecvData mailRecvData)
        {
            // The unlock and the waiting UI change come before the Result is read, so they happen
            // on failure as well as success.
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_RECV);

            WaitingUI.Active(false);

            mailRecvData = null;

            Result result = new Result(reader);

            // The reads below must keep this exact order: mails, money, items, cards, emblem info,
            // UI skin info, then the currency block. Each Read call advances the same reader.
            if (result.isOK)
            {
                mailRecvData = new MailRecvData();
                mailRecvData.ReadMails(reader);
                mailRecvData.ReadMoney(reader);
                mailRecvData.ReadItems(reader, itemMgr);
                mailRecvData.ReadCards(reader, myClubMgr.roster);
                OnRead_A_EMBLEM_INFO(reader);
                OnRead_A_UISKIN_INFO(reader);

                // The final balances arrive as gold, cash, mileage (64-bit), SP (32-bit), TP
                // (64-bit) and challenge point (32-bit). Team SP is not in the packet.
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();
                int sp = reader.ReadInt32();
                long tp = reader.ReadInt64();
                // Team SP keeps the user's balance, as the reply does not carry it.
                int teamSP = (int)userInfo.GetMoney(MoneyType.MyClubTeamSP);
                int challengePoint = reader.ReadInt32();

                // These calls replace the user's balances with the values from the reply (team SP
                // with its own). They do not add to the old balances.
                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);
                userInfo.SetMoney(MoneyType.MyClubSP, sp);
                userInfo.SetMoney(MoneyType.MyClubTP, tp);
                userInfo.SetMoney(MoneyType.MyClubTeamSP, teamSP);
                userInfo.SetMoney(MoneyType.ChallengePoint, challengePoint);
            }

            return result;
        }

        /// <summary>
        /// Deletes one mail. The reply is parsed by OnRecv_A_MAILITEM_DELETE, which releases this
        /// lock.
        /// </summary>
        public static Result OnSend_R_MAILITEM_DELETE(int mailUID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_MAILITEM_DELETE))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE.R_MAILITEM_DELETE, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.Serialize(mailUID);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// delData is null unless the Result is OK. Only then is the mail list read from the
        /// remaining packet bytes.
        /// </summary>
        public static Result OnRecv_A_MAILITEM_DELETE(PacketRead reader, out MailDelData delData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_MAILITEM_DELETE);

            WaitingUI.Active(false);

            delData = null;

            Result result = new Result(reader);

            if (result.isOK)
            {
                delData = new MailDelData();

                delData.ReadMails(reader);
            }

            return result;
        }
#endregion

#region * PvP *
        /// <summary>
        /// Sends the device ID as a string written with SerializeA, then the match ID. It goes
        /// through the AX protocol table and SendPacketAx rather than the Ex path used by the mail
        /// requests.
        /// </summary>
        public static Result OnSend_R_USER_JOIN(string deviceID, int matchID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_USER_JOIN))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_USER_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.SerializeA(deviceID);
            pw.Serialize(matchID);

            return pw.SendPacketAx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Unlocks the join request and hides the waiting UI. A non-OK result is only logged with
        /// its server code and returned; no other state changes.
        /// </summary>
        public static Result OnRecv_A_USER_JOIN(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_USER_JOIN);

            WaitingUI.Active(false);

            Result result = new Result(reader);

            if (!result.isOK)
                Debug.LogErrorFormat("Failed OnRecv_A_USER_JOIN : Return Code {0}", result.server);

            return result;
        }
#endregion

#region * Quick Match *
        /// <summary>
        /// Handles the matchmaking result. It reads the game number, game type, game server address
        /// and port, then points the ASERVER connection at that address and connects.
        /// </summary>
        public static void OnRecv_E_MATCH_MATCHING(PacketRead reader, out int matchID)
        {
            int gameNo = reader.ReadInt32(); //경기번호
            QuickMatch.GameType gmType = (QuickMatch.GameType) reader.ReadByte(); //경기유형(각 파트에서의 경기유형에 대한 정의를 개별로 구분)
            string ipvAddress = reader.ReadStringA(); //게임서버 IP
            // The port is read as a signed 16-bit value and cast back to ushort, so a port above
            // 32767 survives. For example, bytes 0xFFFF read as -1 and become 65535.
            ushort ipvPort = (ushort) reader.ReadInt16(); //게임서버 Port

            QuickMatchManager qmManager = Singleton<QuickMatchManager>.Inst;

            // Game types not listed below fall through without connecting, but matchID is still
            // set from gameNo.
            switch (gmType)
            {
                case QuickMatch.GameType.QuickMatch:
                    // The address must be updated before ConnectToServerEx, so that the connection
                    // goes to the game server named in this packet.
                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ipvAddress, ipvPort);
                    // The method group is turned into a delegate the first time through and that
                    // delegate is reused afterwards. OnConnectResult_QuickMatch receives the
                    // connection result.
                    netMgr.ConnectToServerEx(kf ?? (kf = OnConnectResult_QuickMatch), SERVER_TYPE.ASERVER);

                    qmManager.SetReserveGameNum(gameNo);

                    // The scene is loaded only when the manager is not already in Random_Search
                    // and the friend-versus info holds one of the four listed queue types.
                    // Otherwise the current screen is kept.
                    if (qmManager.state != QuickMatch.State.Random_Search)
                    {
                        if (qmManager.friendVersusInfo.matchQType == QuickMatch.QType.QMatch || qmManager.friendVersusInfo.matchQType == QuickMatch.QType.Ranking || qmManager.friendVersusInfo.matchQType == QuickMatch.QType.MyClub || qmManager.friendVersusInfo.matchQType == QuickMatch.QType.MyClub_vsHuman)
                            AppScene.Load(SceneType.QuickMatchScene, (int) QuickMatch.State.Random_Search, true);
                    }
                    break;

                case QuickMatch.GameType.Friend:
                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ipvAddress, ipvPort);
                    netMgr.ConnectToServerEx(kg ?? (kg = OnConnectResult_QuickMatch), SERVER_TYPE.ASERVER);

                    qmManager.SetReserveGameNum(gameNo);

                    // If the manager is not already changing lineups and the quick-match scene is
                    // open in vsFriend mode, open UIs are shut and the prepare UI is set up in
                    // place. In any other scene the quick-match scene is loaded in
                    // Friend_ChangeLineup state.
                    if (qmManager.state != QuickMatch.State.Friend_ChangeLineup)
                    {
                        if (AppScene.sceneType == SceneType.QuickMatchScene && qmManager.PlayMode == QuickMatch.Mode.vsFriend)
                        {
                            MainUI.ShutsUIs();
                            (AppScene.scene as QuickMatchScene).sceneUI.SetupPrepareUI(QuickMatch.Mode.vsFriend);
                        }
                        else AppScene.Load(SceneType.QuickMatchScene, (int) QuickMatch.State.Friend_ChangeLineup, true); //vsFriend
                    }
                    break;

                case QuickMatch.GameType.Ranking:
                    // Ranking and MyClub games store the game number in the MyClub match data, not
                    // in QuickMatchManager, and connect with OnConnectResult_MyClub.
                    myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ipvAddress, ipvPort);
                    netMgr.ConnectToServerEx(kh ?? (kh = OnConnectResult_MyClub), SERVER_TYPE.ASERVER);
                    break;

                case QuickMatch.GameType.MyClub:
                    myClubMgr.versus.matchDataMgr.setInfo.gameNo = gameNo;

                    netMgr.UpdateAddress(SERVER_TYPE.ASERVER, ipvAddress, ipvPort);
                    netMgr.ConnectToServerEx(ki ?? (ki = OnConnectResult_MyClub), SERVER_TYPE.ASERVER);
                    break;
            }

            matchID = gameNo;
        }

        /// <summary>
        /// Writes every situation recorded by the game keeper. Each one is a card TID followed by
        /// eight single bytes.
        /// </summary>
        private static void OnPack_MATCH_SITUATION(PacketWriter pw, GameKeeper gKeeper)
        {
            // The count is truncated to a byte, so it is correct only up to 255 situations. For
            // example, 300 would become 44 and only the first 44 would be written.
            byte situationCount = (byte) gKeeper.situationCount;

            pw.Serialize(situationCount);

            for (int i = 0; i < situationCount; i++)
            {
                GameSituationInfo situation = gKeeper.GetSituation(i);

                if (situation == null)
                {
                    Debug.LogError("!!!--ERROR--!!!");
                    Debug.Break();
                }

                pw.Serialize(situation.cardTID);
                pw.Serialize((byte) situation.inning);
                pw.Serialize((byte) situation.inningType);
                pw.Serialize((byte) situation.situation);
                // A zero placeholder fills the result slot. OnRead_E_MATCH_GAME_RESULT_SITUATION
                // reads and discards the byte in the same slot.
                pw.Serialize((byte) 0); // Result는 쓰지 않음..
                pw.Serialize((byte) situation.position);
                pw.Serialize((byte) situation.index);
                pw.Serialize((byte) situation.overall);
                pw.Serialize((byte) situation.extraValue);
            }
        }

        /// <summary>
        /// Writes a byte count and then, for each record, the card TID and the record type and
        /// value as single bytes. A record value above 255 keeps only its low byte.
        /// </summary>
        private static void OnPack_MATCH_PLAYER_RECORD(PacketWriter pw, System.Collections.Generic.List<xPlayerRecord> list)
        {
            byte count = (byte) list.Count;

            pw.Serialize(count);

            for (byte i = 0; i < count; i++)
            {
                pw.Serialize(list[i].cardTID);
                pw.Serialize((byte) list[i].recordType);
                pw.Serialize((byte) list[i].recordValue);
            }
        }

        /// <summary>
        /// Same layout as the plain records, except that the ongoing and maximum values are written
        /// with their own field types. The matching reader takes them as unsigned 16-bit values.
        /// </summary>
        private static void OnPack_MATCH_PLAYER_STREAK_RECORD(PacketWriter pw, System.Collections.Generic.List<xStreakRecord> list)
        {
            byte count = (byte) list.Count;

            pw.Serialize(count);

            for (byte i = 0; i < count; i++)
            {
                pw.Serialize(list[i].cardTID);
                pw.Serialize((byte) list[i].recordType);
                pw.Serialize(list[i].recordValue.ongoing);
                pw.Serialize(list[i].recordValue.maximum);
            }
        }

        /// <summary>
        /// A null pattern, which is what the turn-end senders pass for highlight games, writes two
        /// zero counts: an empty zone array and an empty path array.
        /// </summary>
        public static void OnPack_USER_PLAYPATTERN(PacketWriter pw, UserPlayPattern upp)
        {
            if (upp == null)
            {
                pw.Serialize((byte) 0);
                pw.Serialize((byte) 0);
                return;
            }
            
            // The zone count comes from the list's Count and the path count from the array's
            // Length. Both are truncated to a byte.
            byte zoneArraySize = (byte) upp.locationHotCold.Count;
            byte pathArraySize = (byte) upp.directionHitBall.Length;
            
            pw.Serialize(zoneArraySize);
            for (int i = 0; i < zoneArraySize; i++)
            {
                byte inIsPitcher = upp.locationHotCold[i].isPitcher ? (byte) 1 : (byte) 0;
                byte inIsLeft    = upp.locationHotCold[i].isLeft ? (byte) 1 : (byte) 0;

                pw.Serialize(inIsPitcher);
                pw.Serialize(inIsLeft);

                // Each zone entry carries Location.MAX pairs of total and count, each narrowed to
                // a 16-bit short. That matches the Int16 reads in OnRead_A_MATCH_PLAYPATTERN.
                for (int j = 0; j < (int) Location.MAX; j++)
                {
                    pw.Serialize((short) upp.locationHotCold[i].total[j]);
                    pw.Serialize((short) upp.locationHotCold[i].count[j]);
                }
            }
            
            pw.Serialize(pathArraySize);
            for(int dataCount = 0; dataCount < pathArraySize; dataCount++)
            {
                // The slot number is written before its values, so a reader can place them back
                // into the same directionHitBall index.
                pw.Serialize((byte)dataCount);
                
                for(int i = 0; i < (int)Direction.Max; i++)
                {
                    pw.Serialize((short)upp.directionHitBall[dataCount].direction[i]);
                }
            }
        }

        /// <summary>
        /// Writes one entry per pitcher on the team: card TID, total stamina used and fatigue, the
        /// last two truncated to bytes. A null team writes a zero count.
        /// </summary>
        private static void OnPack_MATCH_PLAYER_STAMINA(PacketWriter pw, Team team)
        {
            if(team == null)
            {
                pw.Serialize((byte) 0);
                return;
            }
            
            pw.Serialize((byte)team.pitchers.Length);
            
            foreach(var Param in team.pitchers)
            {
                pw.Serialize(Param.cardTID);
                pw.Serialize((byte)Param.useStaminaTotal);
                pw.Serialize((byte)Param.fatigue);
            }
        }

        /// <summary>
        /// Reads the player list for a join reply. Each player has three 32-bit ints, eight bytes,
        /// one enable byte per training type, and three more 32-bit ints.
        /// </summary>
        private static void OnRead_A_USER_JOIN_P_LIST(PacketRead reader, int statKey, out System.Collections.Generic.List<xPlayerData> list)
        {
            byte length = reader.ReadByte();

            // The capacity comes from the count byte, so a list holds between 0 and 255 players.
            list = new System.Collections.Generic.List<xPlayerData>(length);

            for (int i = 0; i < length; i++)
            {
                xPlayerData data = new xPlayerData();

                data.uniqueID = reader.ReadInt32();
                data.cardTID = reader.ReadInt32();
                data.exp = reader.ReadInt32();
                data.trainingCount = reader.ReadByte();
                data.useStamina = reader.ReadByte();
                data.fatigue = reader.ReadByte();
                data.condition = reader.ReadByte();
                data.pitcher_pos = reader.ReadByte();
                data.pitcher_idx = reader.ReadByte();
                data.batter_pos = reader.ReadByte();
                data.batter_idx = reader.ReadByte();

                // Training types are read in index order from 0 up to Training.Type.Count - 1.
                // Each enable byte is stored through SetAddStat under the given statKey.
                for(byte active = 0; active < (byte) MyClub.Training.Type.Count; ++active)
                {
                    byte addStat = active;
                    byte enable = reader.ReadByte();

                    data.SetAddStat(statKey, addStat, enable);
                }

                // These three 32-bit values are read only to move the reader past them. Skipping
                // the reads would shift every later field.
                for(byte attribute = 0; attribute < 3; ++attribute)
                {
                    int dummy = reader.ReadInt32();
                }

                list.Add(data);
            }
        }

        /// <summary>
        /// Reads the quick-match player list: the same fixed fields as the join list, with no
        /// training or attribute blocks after them.
        /// </summary>
        private static void OnRead_A_MATCH_PLAYER_LIST_QUICK(PacketRead reader, out System.Collections.Generic.List<xPlayerData> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xPlayerData>(length);

            for (int i = 0; i < length; i++)
            {
                xPlayerData data = new xPlayerData();

                data.uniqueID = reader.ReadInt32();
                data.cardTID = reader.ReadInt32();
                data.exp = reader.ReadInt32();
                data.trainingCount = reader.ReadByte();
                data.useStamina = reader.ReadByte();
                data.fatigue = reader.ReadByte();
                data.condition = reader.ReadByte();
                data.pitcher_pos = reader.ReadByte();
                data.pitcher_idx = reader.ReadByte();
                data.batter_pos = reader.ReadByte();
                data.batter_idx = reader.ReadByte();

                list.Add(data);
            }
        }
#endregion

#region * MyClub *
        /// <summary>
        /// Reads the MyClub player list. After the common fields come one enable byte per training
        /// type and three attribute values, which are applied to each player.
        /// </summary>
        private static void OnRead_A_MATCH_PLAYER_LIST_MYCLUB(PacketRead reader, out System.Collections.Generic.List<xPlayerData> list)
        {
            byte length = reader.ReadByte();

            list = new System.Collections.Generic.List<xPlayerData>(length);

            for (int i = 0; i < length; i++)
            {
                xPlayerData data = new xPlayerData();

                data.uniqueID = reader.ReadInt32();
                data.cardTID = reader.ReadInt32();
                data.exp = reader.ReadInt32();
                data.trainingCount = reader.ReadByte();
                data.useStamina = reader.ReadByte();
                data.fatigue = reader.ReadByte();
                data.condition = reader.ReadByte();
                data.pitcher_pos = reader.ReadByte();
                data.pitcher_idx = reader.ReadByte();
                data.batter_pos = reader.ReadByte();
                data.batter_idx = reader.ReadByte();

                for (byte active = 0; active < (byte)MyClub.Training.Type.Count; ++active)
                {
                    byte enable = reader.ReadByte();

                    // Each training flag is applied to the player through OnActiveTraining, in the
                    // same order the flags arrive.
                    MyClub.Utility.OnActiveTraining(active, enable, ref data);
                }
                
                // Attributes are tagged with their index (0, 1, 2) and collected first.
                // OnActiveAttribute then applies all three to the player in one call.
                System.Collections.Generic.List<MyClub.Attribute> attInfos = new System.Collections.Generic.List<MyClub.Attribute>();
                for (byte attribute = 0; attribute < 3; ++attribute)
                {
                    int attValue = reader.ReadInt32();

                    attInfos.Add(new MyClub.Attribute(attribute, attValue));
                }
                MyClub.Utility.OnActiveAttribute(attInfos, ref data);

                list.Add(data);
            }
        }

        /// <summary>
        /// Reads the league player list, which has the same layout as the quick-match list.
        /// </summary>
        private static void OnRead_A_MATCH_PLAYER_LIST_LEAGUE(PacketRead reader, out System.Collections.Generic.List<xPlayerData> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xPlayerData>(length);

            for (int i = 0; i < length; i++)
            {
                xPlayerData data = new xPlayerData();

                data.uniqueID = reader.ReadInt32();
                data.cardTID = reader.ReadInt32();
                data.exp = reader.ReadInt32();
                data.trainingCount = reader.ReadByte();
                data.useStamina = reader.ReadByte();
                data.fatigue = reader.ReadByte();
                data.condition = reader.ReadByte();
                data.pitcher_pos = reader.ReadByte();
                data.pitcher_idx = reader.ReadByte();
                data.batter_pos = reader.ReadByte();
                data.batter_idx = reader.ReadByte();

                list.Add(data);
            }
        }
#endregion

#region * PvP *
        /// <summary>
        /// Reads the player list from a game result. One 32-bit value fills both uniqueID and
        /// cardTID, followed by exp and the four position and index bytes. There are no training,
        /// stamina or condition fields.
        /// </summary>
        private static void OnRead_E_MATCH_GAME_RESULT_P_LIST(PacketRead reader, out System.Collections.Generic.List<xPlayerData> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xPlayerData>(length);

            for (int i = 0; i < length; i++)
            {
                xPlayerData data = new xPlayerData();

                data.uniqueID = data.cardTID = reader.ReadInt32();
                data.exp = reader.ReadInt32();
                data.pitcher_pos = reader.ReadByte();
                data.pitcher_idx = reader.ReadByte();
                data.batter_pos = reader.ReadByte();
                data.batter_idx = reader.ReadByte();

                list.Add(data);
            }
        }

        /// <summary>
        /// Reads a substitution list in which each entry has a sequence number, the card TID of the
        /// player going out and the card TID of the player coming in.
        /// </summary>
        private static void OnRead_E_MATCH_PLAYER_CHANGE_LIST(PacketRead reader, out System.Collections.Generic.List<xChangeData> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xChangeData>(length);

            for (byte i = 0; i < length; i++)
            {
                xChangeData data = new xChangeData();

                data.seqNO = reader.ReadInt32(); // 교체 순서 번호
                data.outCardTID = reader.ReadInt32(); // 교체되어 나간 선수 카드
                data.inCardTID = reader.ReadInt32(); // 교체되어 들어온 선수 카드

                list.Add(data);
            }

            // The list is sorted with xChangeData.Compare only when it has two or more entries,
            // because an empty or single list is already in order.
            if (1 < length)
                list.Sort(kj ?? (kj = xChangeData.Compare));
        }

        /// <summary>
        /// Reads single-byte player records. The layout matches OnPack_MATCH_PLAYER_RECORD, so the
        /// same records can go out and come back.
        /// </summary>
        private static void OnRead_E_MATCH_PLAYER_RECORD(PacketRead reader, out System.Collections.Generic.List<xPlayerRecord> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xPlayerRecord>(length);

            for (byte i = 0; i < length; i++)
            {
                xPlayerRecord data = new xPlayerRecord(0, 0, 0, 0);

                data.cardTID = reader.ReadInt32();
                data.recordType = reader.ReadByte();
                data.recordValue = reader.ReadByte();

                list.Add(data);
            }
        }

        /// <summary>
        /// Reads streak records, with the ongoing and maximum values as unsigned 16-bit numbers.
        /// </summary>
        private static void OnRead_E_MATCH_PLAYER_STREAK_RECORD(PacketRead reader, out System.Collections.Generic.List<xStreakRecord> list)
        {
            byte length = reader.ReadByte();
            list = new System.Collections.Generic.List<xStreakRecord>(length);

            for (byte i = 0; i < length; i++)
            {
                xStreakRecord data = new xStreakRecord(0, 0, 0);

                data.cardTID = reader.ReadInt32();
                data.recordType = reader.ReadByte();
                data.recordValue.ongoing = reader.ReadUInt16();
                data.recordValue.maximum = reader.ReadUInt16();

                list.Add(data);
            }
        }
        
        /// <summary>
        /// Reads game-result situations. Each begins with a 32-bit sequence number that the
        /// outgoing OnPack_MATCH_SITUATION does not write, followed by the same card TID and byte
        /// fields.
        /// </summary>
        private static void OnRead_E_MATCH_GAME_RESULT_SITUATION(PacketRead reader, out GameSituation data)
        {
            byte count = reader.ReadByte();
            data = new GameSituation(count);

            for (int x = 0; x < count; x++)
            {
                GameSituationInfo info = new GameSituationInfo();

                info.sequence = reader.ReadInt32();
                info.cardTID = reader.ReadInt32();
                info.inning = reader.ReadByte();
                info.inningType = (InningType) reader.ReadByte();
                info.situation = (GameSituationType)reader.ReadByte();
                // Reads and discards the result slot, keeping the reader aligned with the
                // position, index, overall and extra bytes that follow.
                reader.ReadByte();
                info.position = (PlayerPosition) reader.ReadByte();
                info.index = reader.ReadByte();
                info.overall = reader.ReadByte();
                info.extraValue = reader.ReadByte();

                // Each situation is added with Happend. The whole set is sorted once after the
                // loop, not after each add.
                data.Happend(info);
            }

            // 상황별로 소팅(배열 담을 때 용이하도록 하기 위해)
            data.Sort();
        }

        /// <summary>
        /// Fills the pattern passed by ref and creates one if it is null. It reads a zone count and
        /// that many zone entries, then a path count and that many path entries.
        /// </summary>
        private static void OnRead_USER_PLAYPATTERN(PacketRead reader, ref UserPlayPattern upp)
        {
            if (upp == null)
                upp = new UserPlayPattern();
            
            byte zoneLocationArraySize = (byte) reader.ReadByte();

            for (int i = 0; i < zoneLocationArraySize; i++)
                OnRead_USER_PLAYPATTERN_ZONE(reader, ref upp);
            
            byte pathArraySize = (byte) reader.ReadByte();

            for (int i = 0; i < pathArraySize; i++)
                OnRead_USER_PLAYPATTERN_PATH(reader, ref upp);
        }
        
        /// <summary>
        /// Reads one path entry: a slot byte, then Direction.Max 32-bit counts. The slot byte
        /// indexes directionHitBall directly.
        /// </summary>
        private static void OnRead_USER_PLAYPATTERN_PATH(PacketRead reader, ref UserPlayPattern upp)
        {
            if (upp == null)
                upp = new UserPlayPattern();

            byte index = reader.ReadByte();

            for(int i = 0; i < (int)Direction.Max; i++)
            {
                int count = (int)reader.ReadInt32();

                upp.directionHitBall[index].direction[i] = count;
            }
        }

        /// <summary>
        /// Reads one zone entry: a pitcher flag byte, a left flag byte, then Location.MAX pairs of
        /// 32-bit total and count. Only a flag byte equal to 1 counts as true.
        /// </summary>
        private static void OnRead_USER_PLAYPATTERN_ZONE(PacketRead reader, ref UserPlayPattern upp)
        {
            if (upp == null)
                upp = new UserPlayPattern();

            int[] totalParam = new int[(int)Location.MAX]; // 0~8
            int[] countParam = new int[(int)Location.MAX]; // 0~8

            byte isPitcher = (byte) reader.ReadByte();
            byte isLeft = (byte) reader.ReadByte();

            for (int i = 0; i < (int)Location.MAX; i++)
            {
                totalParam[i] = reader.ReadInt32();
                countParam[i] = reader.ReadInt32();
            }

            upp.SetHotColdCount(isPitcher == 1, isLeft == 1, totalParam, countParam);
        }

        /// <summary>
        /// Reads a play pattern with 16-bit values, which is the layout written by
        /// OnPack_USER_PLAYPATTERN, as opposed to the 32-bit layout read by
        /// OnRead_USER_PLAYPATTERN.
        /// </summary>
        private static void OnRead_A_MATCH_PLAYPATTERN(PacketRead reader, ref UserPlayPattern upp)
        {
            if (upp == null)
                upp = new UserPlayPattern();

            // These two arrays are allocated once and refilled for each zone entry before
            // SetHotColdCount is called.
            int[] totalParam = new int[(int)Location.MAX];
            int[] countParam = new int[(int)Location.MAX];

            byte zoneLocationArraySize = (byte) reader.ReadByte();

            for (int i = 0; i < zoneLocationArraySize; i++)
            {
                byte isPitcher = (byte) reader.ReadByte();
                byte isLeft = (byte) reader.ReadByte();

                for (int n = 0; n < (int)Location.MAX; n++)
                {
                    totalParam[n] = reader.ReadInt16();
                    countParam[n] = reader.ReadInt16();
                }

                upp.SetHotColdCount(isPitcher == 1, isLeft == 1, totalParam, countParam);
            }

            byte pathArraySize = (byte) reader.ReadByte();
            for (int i = 0; i<pathArraySize; i++)
            {
                // The slot byte from the packet chooses which directionHitBall entry gets the
                // Direction.Max counts that follow.
                byte idx = reader.ReadByte();

                for(int n = 0; n < (int)Direction.Max; n++)
                {
                    int count = (int)reader.ReadInt16();

                    upp.directionHitBall[idx].direction[n] = count;
                }
            }
        }

        /// <summary>
        /// Sends a substitution request for one side: a field type byte, a count byte, then pairs
        /// of outgoing and incoming card TIDs. The reply is parsed by OnRead_A_INGAME_PLAYER_CHANGE
        /// with the same protocol.
        /// </summary>
        private static Result OnSend_R_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE protocol, FieldType fieldType, System.Collections.Generic.List<ChangeData> listData)
        {
            if(!Packet.Lock(protocol))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);
            
            pw.Serialize((byte) fieldType);
            // The count is truncated to a byte, but the loop writes every entry in the list. The
            // two agree only while the list holds 255 entries or fewer.
            pw.Serialize((byte) listData.Count);

            for(int i=0; i<listData.Count; i++)
            {
                pw.Serialize(listData[i].outCardTID);
                pw.Serialize(listData[i].inCardTID);
            }

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Parses the substitution reply and applies it to the running game. It unlocks the
        /// protocol passed in, which must be the same one the request locked.
        /// </summary>
        private static Result OnRead_A_INGAME_PLAYER_CHANGE(PROTOCOL_TYPE unlockProtocol, PacketRead reader)
        {
            Packet.Unlock(unlockProtocol);
            WaitingUI.Active(false);

            Result result = new Result(reader);

            if(result.isOK)
            {
                FieldType team = (FieldType)reader.ReadByte();
                byte listSize = reader.ReadByte();
                System.Collections.Generic.List<ChangeData> list = new System.Collections.Generic.List<ChangeData>((int)listSize);

                for (byte i = 0; i < listSize; i++)
                {
                    int outCardTID = reader.ReadInt32();
                    int inCardTID = reader.ReadInt32();

                    // The wire order is out then in, but the ChangeData constructor takes the
                    // incoming card TID first.
                    list.Add(new ChangeData(inCardTID, outCardTID));
                }

                // The three slots stay 0 unless runners are on base. In that case each slot holds
                // the card TID of the player at ROUTINE_COUNT_1 + i, where such a player exists.
                int[] count1Ids = new int[3];

                if (!Instance.gameMgr.runnerAIMgr.IsEmptyRunner())
                {
                    Player player = null;

                    for(int i=0; i<3; i++)
                    {
                        player = Instance.gameMgr.playerMgr.GetPlayer((E_PLAYER_POSITION)(E_PLAYER_POSITION.ePP_RUNNER_1B + i));
                        if(player != null)
                        {
                            count1Ids[i] = player.cardTID;
                        }
                    }
                }

                // The side, the substitution list and these card TIDs go together to ChangePlayer.
                Instance.gameMgr.ChangePlayer(team, list, count1Ids);
            }

            return result;
        }

        /// <summary>
        /// Sends the turn-end state with no lock, so no reply is waited for. It writes the inning,
        /// two empty arrays, records, count and runner state, play pattern, situations and stamina,
        /// in that fixed order.
        /// </summary>
        private static Result OnSend_N_INGAME_TURNEND(PROTOCOL_TYPE protocol)
        {
            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);
            GameKeeper gKeeper = Instance.gameMgr.gameKeeper;

            pw.Serialize((byte) gKeeper.playInning);
            pw.Serialize((byte) gKeeper.playInningType);
            pw.Serialize((short) gKeeper.playInningScore);
            
            // A zero count is written, so the loop body never runs and the packet carries an empty
            // array at this position.
            byte arraySize = 0;
            pw.Serialize(arraySize);
            for(int i=0; i<arraySize; ++i)
            {
                int cardTID = 0;
                int active = 0;
                int count = 0;

                pw.Serialize(cardTID);
                pw.Serialize(active);
                pw.Serialize(count);
            }
            
            // Another zero count for the training array, so this block also adds only one byte.
            byte trainingParamSize = 0;
            pw.Serialize(trainingParamSize);
            for(int i=0; i< trainingParamSize; ++i)
            {
                int cardTID = 0;
                int trainingType = 0;
                int count = 0;

                pw.Serialize(cardTID);
                pw.Serialize(trainingType);
                pw.Serialize(count);
            }

            // Pitcher records go away then home, and batter records follow in the same away then
            // home order.
            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.awayTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.homeTeamData.pitcherRecords);

            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.awayTeamData.batterRecords);
            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.homeTeamData.batterRecords);

            OnPack_MATCH_PLAYER_STREAK_RECORD(pw, gKeeper.userTeamData.streakRecords);

            pw.Serialize((int) gKeeper.pitchCount);
            pw.Serialize((byte) gKeeper.batterIndex);
            pw.Serialize((byte) gKeeper.outCount);
            pw.Serialize((byte) gKeeper.strikeCount);
            pw.Serialize((byte) gKeeper.ballCount);
            pw.Serialize(gKeeper.runner_01Base.cardTID);
            pw.Serialize(gKeeper.runner_01Base.pitcherTID);
            pw.Serialize(gKeeper.runner_02Base.cardTID);
            pw.Serialize(gKeeper.runner_02Base.pitcherTID);
            pw.Serialize(gKeeper.runner_03Base.cardTID);
            pw.Serialize(gKeeper.runner_03Base.pitcherTID);
            pw.Serialize(gKeeper.winPitcherID);
            pw.Serialize(gKeeper.losePitcherID);
            pw.Serialize(gKeeper.savePitcherID);
            // For highlight games a null pattern is passed, which writes two zero counts in place
            // of the user's pattern.
            OnPack_USER_PLAYPATTERN(pw, gKeeper.gameMgr.isHighlightGame ? null : gKeeper.userPlayPattern);

            OnPack_MATCH_SITUATION(pw, gKeeper);
            OnPack_MATCH_PLAYER_STAMINA(pw, gKeeper.gameMgr.awayTeam);
            OnPack_MATCH_PLAYER_STAMINA(pw, gKeeper.gameMgr.homeTeam);

            // The game keeper is logged and reset only after a successful send. If the send fails,
            // the records and situations stay in place and the method returns Failed.
            if (pw.SendPacketEx(isGroup: false))
            {
                gKeeper.LOG_GameTurnEnd();
                gKeeper.LOG_GameRecords();
                gKeeper.LOG_GameSituations();

                gKeeper.Reset();

                return Result.OK;
            }

            return Result.Failed;
        }

        /// <summary>
        /// Sends the hold condition of the side named by fieldType. Any value other than AWAY reads
        /// the home team's value.
        /// </summary>
        private static Result OnSend_N_INGAME_HOLDCONDITION(PROTOCOL_TYPE protocol, FieldType fieldType)
        {
            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);
            int sendHoldCondition = fieldType == FieldType.Away ? Instance.gameMgr.gameRecorder.awayTeam.holdCondition : Instance.gameMgr.gameRecorder.homeTeam.holdCondition;

            pw.Serialize((byte)fieldType);
            pw.Serialize(sendHoldCondition);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Sends a one-byte play type with no lock and no waiting UI.
        /// </summary>
        private static Result OnSend_N_INGAME_PLAYTYPE_CHANGE(PROTOCOL_TYPE protocol, byte playType)
        {
            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.Serialize(playType);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Sends the game state when a highlight is skipped. It starts with 12 away and 12 home
        /// inning scores, taken from the scoreboard as innings 1 to 12, with Top for away and
        /// Bottom for home.
        /// </summary>
        private static Result OnSend_N_INGAME_HIGHLIGHT_SKIPPED(PROTOCOL_TYPE protocol)
        {
            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);

            GameKeeper gKeeper = Instance.gameMgr.gameKeeper;
            GameScoreboard gBoard = Instance.gameMgr.gameInfo.gameScore;

            for(int i=0;i<12;i++)
            {
                int curAwayInning = i + 1;
                // Each inning score is narrowed to a 16-bit short before it is written.
                short awayPoint = (short) gBoard.GetInningScore(curAwayInning, InningType.Top);

                pw.Serialize(awayPoint);
            }

            for(int i=0;i<12;i++)
            {
                int curHomeInning = i + 1;
                short homePoint = (short) gBoard.GetInningScore(curHomeInning, InningType.Bottom);

                pw.Serialize(homePoint);
            }
            
            byte arraySize = 0;
            pw.Serialize(arraySize);

            for(int i=0; i<arraySize; ++i)
            {
                int cardTID = 0;
                int active = 0;
                int count = 0;

                pw.Serialize(cardTID);
                pw.Serialize(active);
                pw.Serialize(count);
            }

            byte trainingParamSize = 0;
            pw.Serialize(trainingParamSize);

            for(int i=0; i< trainingParamSize; ++i)
            {
                int cardTID = 0;
                int trainingType = 0;
                int count = 0;

                pw.Serialize(cardTID);
                pw.Serialize(trainingType);
                pw.Serialize(count);
            }

            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.awayTeamData.pitcherRecords);
            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.homeTeamData.pitcherRecords);

            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.awayTeamData.batterRecords);
            OnPack_MATCH_PLAYER_RECORD(pw, gKeeper.homeTeamData.batterRecords);

            OnPack_MATCH_PLAYER_STREAK_RECORD(pw, gKeeper.userTeamData.streakRecords);

            
            // Unlike turn end, this packet sends the pitch count and batting order of both teams,
            // read from the two Team objects rather than from the game keeper.
            pw.Serialize((byte)gKeeper.playInning);
            pw.Serialize((byte)gKeeper.playInningType);
            pw.Serialize((short)gKeeper.playInningScore);
            pw.Serialize((int)Instance.gameMgr.awayTeam.pitcher.pitchCount);
            pw.Serialize((int)Instance.gameMgr.homeTeam.pitcher.pitchCount);
            pw.Serialize((byte)Instance.gameMgr.awayTeam.curBattingOrder);
            pw.Serialize((byte)Instance.gameMgr.homeTeam.curBattingOrder);
            pw.Serialize((byte)gKeeper.outCount);
            pw.Serialize((byte)gKeeper.strikeCount);
            pw.Serialize((byte)gKeeper.ballCount);
            pw.Serialize(gKeeper.runner_01Base.cardTID);
            pw.Serialize(gKeeper.runner_01Base.pitcherTID);
            pw.Serialize(gKeeper.runner_02Base.cardTID);
            pw.Serialize(gKeeper.runner_02Base.pitcherTID);
            pw.Serialize(gKeeper.runner_03Base.cardTID);
            pw.Serialize(gKeeper.runner_03Base.pitcherTID);
            pw.Serialize(gKeeper.winPitcherID);
            pw.Serialize(gKeeper.losePitcherID);
            pw.Serialize(gKeeper.savePitcherID);
            OnPack_USER_PLAYPATTERN(pw, gKeeper.gameMgr.isHighlightGame ? null : gKeeper.userPlayPattern);

            OnPack_MATCH_SITUATION(pw, gKeeper);
            OnPack_MATCH_PLAYER_STAMINA(pw, gKeeper.gameMgr.awayTeam);
            OnPack_MATCH_PLAYER_STAMINA(pw, gKeeper.gameMgr.homeTeam);

            // As in turn end, the game keeper is logged and reset only when the send succeeds.
            if (pw.SendPacketEx(isGroup: false))
            {
                gKeeper.LOG_GameTurnEnd();
                gKeeper.LOG_GameRecords();
                gKeeper.LOG_GameSituations();

                gKeeper.Reset();

                return Result.OK;
            }

            return Result.Failed;
        }

        /// <summary>
        /// Asks the server to confirm the inning change, writing the inning type first and then the
        /// inning number. The reply is read back in the same order.
        /// </summary>
        private static Result OnSend_R_INGAME_INNING_CHANGE(PROTOCOL_TYPE protocol)
        {
            if(!Packet.Lock(protocol))
                return Result.Locked;

            WaitingUI.Active(true);
            GameKeeper gKeeper = Instance.gameMgr.gameKeeper;
            PacketWriter pw = netMgr.PacketEx(protocol, PACKET_ENCRYPT_TYPE.pET_NONE);

            pw.Serialize((byte)gKeeper.playInningType);
            pw.Serialize((byte)gKeeper.playInning);

            return pw.SendPacketEx(isGroup: false) ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// Handles the inning-change reply. The pause is released before the Result is read, so
        /// play resumes even when the server reports a failure.
        /// </summary>
        private static Result OnRead_A_INGAME_INNING_CHANGE(PROTOCOL_TYPE unlockProtocol, PacketRead reader)
        {
            Packet.Unlock(unlockProtocol);
            WaitingUI.Active(false);
            GameKeeper.UnPauseInningChange();

            Result result = new Result(reader);

            if (result.isOK)
            {
                GameKeeper gKeeper = Instance.gameMgr.gameKeeper;

                // Without a game keeper there is nothing to compare against, so the method returns
                // a separate Result built from 0 and 1001 instead of the server's result.
                if(gKeeper == null)
                {
                    return new Result(0, 1001);
                }

                byte inningType = (byte) reader.ReadByte(); // 0 : Top, 1 : Bottom
                byte inning = (byte) reader.ReadByte();

                // A reply that does not match the local inning and half is only logged. The local
                // state is not changed and the server's Result is still returned.
                if(gKeeper.playInning != inning || (byte) gKeeper.playInningType != inningType)
                {
                    Debug.LogErrorFormat("[INGAME] Protocol Type : {0} error!", unlockProtocol);
                }
            }

            return result;
        }
#endregion
    }
}
