/*
 * Client side of the quick-match and network match room protocol. Most OnSend_R requests take a
 * packet lock, show the waiting UI and write their fields; the matching OnRecv_A reply unlocks,
 * hides the UI and returns the server Result. OnRecv_E handlers apply server events to the shared
 * quickMatchMgr: home/away swaps, lineup and option changes, ready flags, room teardown and match
 * status. The match-enter and match-result handlers read one long packet strictly in wire order
 * into a DataLoader or GameLoader for quickMatchMgr.matchDataMgr and then set money from it; every
 * field must be read, even when its value is dropped, because all list readers share one
 * PacketRead.
 */
using System.Collections.Generic;
using UnityEngine;

using Net;
using Match;
using QuickMatch;
using Packet_Home;
using Packet_RealTime;
using Packet_QuickMatch;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// 가상 매치 종료
        /// </summary>
        public static Result OnSend_R_QUICKMATCH_AI_MATCH_END()
        {
            // When the result or its score is missing, Failed is returned before any lock is taken
            // or UI shown, so there is nothing to clear afterwards.
            var gameResult = quickMatchMgr.matchDataMgr.gameResult;
            if( gameResult == null || gameResult.gameScore == null )
            {
                return Result.Failed;
            }

            // The lock and the waiting UI are cleared by OnRecv_A_QUICKMATCH_AI_MATCH_END when the
            // reply arrives.
            Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);
            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);
            writer.Serialize((byte)0);

            // The play rule is sent as an inning count: TieBreaking 0, Inning1 1, Inning4 4,
            // Inning9 9. Any other rule keeps the default 0, which is the same byte as
            // TieBreaking.
            byte ingingType = 0;
            switch (quickMatchMgr.PlayRuleType)
            {
                case PlayRuleType.TieBreaking: ingingType = 0; break;
                case PlayRuleType.Inning1: ingingType = 1; break;
                case PlayRuleType.Inning4: ingingType = 4; break;
                case PlayRuleType.Inning9: ingingType = 9; break;
            }
            writer.Serialize( ingingType );

            byte userIdx = 0;
            writer.Serialize( userIdx );
            // After the user index come the user's field type byte, the user's team TID, a zero
            // byte and the opponent TID. The home score is then sent before the away score,
            // whichever side the user played.
            writer.Serialize( (byte)quickMatchMgr.MyTeamField );
            writer.Serialize( quickMatchMgr.MyTeamTID );
            writer.Serialize( (byte)0 );
            writer.Serialize( quickMatchMgr.OpponentTeamTID );
            writer.Serialize( (short)gameResult.homeScore );
            writer.Serialize( (short)gameResult.awayScore );
            // The result byte comes from the user's own side delta: positive gives 0, negative
            // gives 1 and zero gives 2. Example: playing Away with awayDeltaScore -2 sends 1;
            // playing Home with homeDeltaScore 0 sends 2.
            if( quickMatchMgr.MyTeamField == FieldType.Away )
            {
                int deltaAwayScore = gameResult.awayDeltaScore;
                writer.Serialize( (byte)(0 < deltaAwayScore ? 0 : 0 > deltaAwayScore ? 1 : 2) );
            }
            else
            {
                int deltaHomeScore = gameResult.homeDeltaScore;
                writer.Serialize( (byte)(0 < deltaHomeScore ? 0 : 0 > deltaHomeScore ? 1 : 2) );
            }
            // The decisive pitchers follow in win, lose, save order.
            writer.Serialize( gameResult.winPitcherTID );
            writer.Serialize( gameResult.losePitcherTID );
            writer.Serialize( gameResult.savePitcherTID );

            // Only the user's own team records are sent, chosen by MyTeamField; the opponent's
            // records are not part of this request.
            TeamRecord myTeamRecord = quickMatchMgr.MyTeamField == FieldType.Home ? gameResult.homeTeamRecord : gameResult.awayTeamRecord;
            int batterRecordCnt = myTeamRecord.batterRecords.Count;
            // Batters come before pitchers here. Each batter entry is a card TID and exactly 18
            // int16 values; each pitcher entry is a card TID and RecordMax int16 values. Each list
            // is preceded by a byte count.
            writer.Serialize( (byte)batterRecordCnt );
            for( var i = 0; i < batterRecordCnt; i++ )
            {
                writer.Serialize( myTeamRecord.batterRecords[i].cardTID );
                for( var j = 0; j < 18; j++ )
                {
                    // Each record value is narrowed to short, so only its 16-bit form goes on the
                    // wire.
                    writer.Serialize( (short)myTeamRecord.batterRecords[i].record[j] );
                }
            }

            int pitcherRecordCnt = myTeamRecord.pitcherRecords.Count;
            writer.Serialize( (byte)pitcherRecordCnt );
            for( var i = 0; i < pitcherRecordCnt; i++ )
            {
                writer.Serialize( myTeamRecord.pitcherRecords[i].cardTID );
                for( var j = 0; j < (int)PitcherRecord.Type.RecordMax; j++ )
                {
                    writer.Serialize( (short)myTeamRecord.pitcherRecords[i].record[j] );
                }
            }

            // The play pattern is appended last. SendPacketEx is used because this request uses
            // PROTOCOL_TYPE, not PROTOCOL_TYPE_AX.
            OnPack_USER_PLAYPATTERN( writer, gameResult.userPlayPattern );
            return writer.SendPacketEx() ? Result.OK : Result.Failed;
        }

        /// <summary>
        /// 가상 매치 종료
        /// </summary>
        public static Result OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader)
        {
            // Unlocking and hiding the UI come before the Result is read, so they happen on both
            // success and failure replies.
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_AI_MATCH_END);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if( res.isOK )
            {
                reader.ReadByte(); // ingingType
                reader.ReadInt32(); // matchTID
                reader.ReadByte();
                // The fields before the int64 totals are read in order to move the reader forward;
                // experience and training points are not applied here.
                int exp = reader.ReadInt32();
                reader.ReadByte();
                int trainingPoint = reader.ReadInt32();
                // These three int32 amounts arrive in gold, mileage, cash order, while the int64
                // totals below arrive in gold, cash, mileage order.
                long myGold = reader.ReadInt32();
                long myMileage = reader.ReadInt32();
                long myCash = reader.ReadInt32();

                long currentGold = reader.ReadInt64();
                long currentCash = reader.ReadInt64();
                long currentMileage = reader.ReadInt64();

                // Only the three int64 totals are passed to userInfo.SetMoney.
                userInfo.SetMoney( MoneyType.Gold, currentGold );
                userInfo.SetMoney( MoneyType.Cash, currentCash );
                userInfo.SetMoney( MoneyType.Mileage, currentMileage );
            }

            return res;
        }

#region ACTION(인게임) - SEQUENCE 별 진입

        /// <summary>
        /// 경기 실행 - 경기 정보 불러오기
        /// </summary>
        public static void OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
        {
            // The whole event body is this single int32, read so the reader moves past the
            // payload.
            reader.ReadInt32(); // maxSequence
        }

        public static Result OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(int teamListTID, int pitcherOrder, int uniformTID, List<PlayerBase> lstData)
        {
            // When Packet.Lock refuses, Locked is returned before the waiting UI is shown or
            // anything is written.
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA);

            // Layout: team list TID, uniform TID, pitcher order byte, a zero byte and a count
            // byte. Each player then adds a card TID, a position byte and a slot index byte, so
            // lstData is sent with at most 255 entries.
            writer.Serialize(teamListTID);
            writer.Serialize(uniformTID);
            writer.Serialize((byte)pitcherOrder);
            writer.Serialize((byte)0); // 배팅오더의 의미 1 up, 2 down 
            writer.Serialize((byte)lstData.Count);
            for (int i = 0; i < lstData.Count; ++i)
            {
                writer.Serialize(lstData[i].cardTID);
                writer.Serialize((byte)(lstData[i].position));
                writer.Serialize((byte)(lstData[i].slotIndex));
            }

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
        {
            // A success reply carries no body to read here; the handler only clears the lock and
            // the waiting UI and returns the parsed Result.
            Packet.Unlock(PROTOCOL_TYPE_AX.R_NETWORKMATCH_LOAD_USERLINEUP_DATA);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        #endregion

        #region 경기 진행 전 방 정보

        /// <summary>
        /// 시즌방 입장
        /// </summary>
        public static void OnRecv_E_NETOWRKMATCH_MATCH_ENTER(PacketRead reader)
        {
            // The header is five bytes, three int32 TIDs and four more bytes. opUniformAndStarter,
            // outdoorPenalty, momentumIndex, playingInningType, playingInningType2 and
            // inningStatus are read only to advance the reader.
            byte fiieldType = reader.ReadByte();
            byte playingInningType = reader.ReadByte();
            byte pitcherOrder = reader.ReadByte();
            byte opUniformAndStarter = reader.ReadByte();
            byte matchStatus = reader.ReadByte();

            int stadiumTID = reader.ReadInt32();
            int weatherTID = reader.ReadInt32();
            int timeTID = reader.ReadInt32();
            byte outdoorPenalty = reader.ReadByte();
            byte momentumIndex = reader.ReadByte();
            byte playingInning = reader.ReadByte();
            byte playingInningType2 = reader.ReadByte();
            byte inningStatus = reader.ReadByte();


            // Two loaders are filled side by side. matchLoader holds team and lineup data for
            // ApplyMatchData, and gameLoader holds the viewer data (changes, records, situation)
            // applied after it.
            DataManager matchDataMgr = quickMatchMgr.matchDataMgr;
            DataLoader matchLoader = new DataLoader();
            GameLoader gameLoader = new GameLoader();

            gameLoader.isNetMode = true;
            gameLoader.playType = PlayType.Play;
            gameLoader.playInning = playingInning;

            // The game number comes from the existing set info, not from the packet.
            matchLoader.gameNo = matchDataMgr.setInfo.gameNo;
            matchLoader.gameRule = BallCountRule.Normal;

            matchLoader.stadiumTID = stadiumTID;
            matchLoader.weatherTID = weatherTID;
            matchLoader.timeTID = timeTID;

            // meta 상으로 설정되어 있는 룰인지 체크
            PlayTypeSettingData elem = null;
            // pitcherOrder picks the rule row: 1, 4 and 9 map to Inning1, Inning4 and Inning9, and
            // 0 maps to TieBreaking. Any other value leaves elem null, so the loader keeps its
            // default innings and SetPlayType is skipped further down.
            switch (pitcherOrder)
            {
                case 1: elem = PlayTypeSettingTBL.GetData(PlayRuleType.Inning1); break;
                case 4: elem = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4); break;
                case 9: elem = PlayTypeSettingTBL.GetData(PlayRuleType.Inning9); break;
                case 0: elem = PlayTypeSettingTBL.GetData(PlayRuleType.TieBreaking); break;
            }

            if (elem != null)
            {
                matchLoader.startInning = elem.startInning;
                matchLoader.endInning = elem.endInning;
            }

            // The module type is switched to NetPlay before any team data is read or applied.
            matchDataMgr.SetModuleType(PlayModuleType.NetPlay);

            // 먼저 상대팀 정보 읽기
            matchLoader.awayTeamData.userID = reader.ReadInt32();
            // Each team block has the same layout: user ID, name string, team TID, uniform TID,
            // three skipped int32 totals, emblem TID, country byte and starter byte. A field type
            // byte, match TID and remote IP follow and are skipped. The away block comes first.
            matchLoader.awayTeamData.teamName = reader.ReadString();
            matchLoader.awayTeamData.teamTID = reader.ReadInt32();       // 팀 TID
            matchLoader.awayTeamData.teamUniformTID = reader.ReadInt32(); // 유니폼 TID
            reader.ReadInt32(); //win
            reader.ReadInt32(); //draw
            reader.ReadInt32(); //lose
            int awayEmblem = reader.ReadInt32();
            matchLoader.awayTeamData.countryCode = reader.ReadByte();
            // isUserTeam is true when the block's user ID equals the local account ID.
            matchLoader.awayTeamData.isUserTeam = (matchLoader.awayTeamData.userID == Singleton<UserInfo>.Inst.accountID);
            matchLoader.awayTeamData.starter = reader.ReadByte();
            // For the user's own side the locally stored emblem replaces the one sent in the
            // packet; for the other side the packet's emblem is kept.
            matchLoader.awayTeamData.emblemTID = matchLoader.awayTeamData.isUserTeam ? Singleton<UserInfo>.Inst.emblemTID : awayEmblem;
            reader.ReadByte(); // FieldType
            reader.ReadInt32(); // matchTID
            reader.ReadInt32(); // remoteIP

            // viewer data
            gameLoader.awayTeamInfo.userID = matchLoader.awayTeamData.userID;
            gameLoader.awayTeamInfo.teamTID = matchLoader.awayTeamData.teamTID;


            // 홈팀 정보 읽기
            matchLoader.homeTeamData.userID = reader.ReadInt32();
            matchLoader.homeTeamData.teamName = reader.ReadString();
            matchLoader.homeTeamData.teamTID = reader.ReadInt32();       // 팀 TID
            matchLoader.homeTeamData.teamUniformTID = reader.ReadInt32(); // 유니폼 TID
            reader.ReadInt32(); //win
            reader.ReadInt32(); //draw
            reader.ReadInt32(); //lose
            int homeEmblem = reader.ReadInt32();
            matchLoader.homeTeamData.countryCode = reader.ReadByte();
            matchLoader.homeTeamData.isUserTeam = (matchLoader.homeTeamData.userID == Singleton<UserInfo>.Inst.accountID);
            matchLoader.homeTeamData.starter = reader.ReadByte();
            matchLoader.homeTeamData.emblemTID = matchLoader.homeTeamData.isUserTeam ? Singleton<UserInfo>.Inst.emblemTID : homeEmblem;
            reader.ReadByte(); // FieldType
            reader.ReadInt32(); // matchTID
            reader.ReadInt32(); // remoteIP

            // viewer data
            gameLoader.homeTeamInfo.userID = matchLoader.homeTeamData.userID;
            gameLoader.homeTeamInfo.teamTID = matchLoader.homeTeamData.teamTID;


            // 팀 라인업 참가자 목록
            OnRead_A_USER_JOIN_P_LIST(reader, 0, out matchLoader.awayTeamData.players);
            // Lineups arrive away then home, and the change lists follow in the same order.
            OnRead_A_USER_JOIN_P_LIST(reader, 0, out matchLoader.homeTeamData.players);

            // viewer data - 라인업 체인지 정보 
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);

            // viewer data - 레코드 데이터
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords);
            // Per side, batters are read before pitchers, and the away side comes first; the
            // game-result reader uses home-first, pitchers-first order instead.
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords);

            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords);

            // gameLoader is applied only when ApplyMatchData reports success. Either way the
            // reader carries on, so the rest of the packet is still read.
            if (matchLoader.ApplyMatchData(matchDataMgr))
            {
                matchDataMgr.ApplyGameLoader(gameLoader);
            }

            // 사용한 모멘텀 카드 정보 - local macth
            byte usedMomentumCnt = reader.ReadByte();
            // Both momentum lists use an entry of byte, int32 and byte; the values are not stored.
            for (int i = 0; i < usedMomentumCnt; i++)
            {
                byte isOffensive = reader.ReadByte();
                int momentumTID = reader.ReadInt32();
                byte useCnt = reader.ReadByte();
            }

            // 사용한 모멘텀 카드 정보 - network match
            byte usedNetMomentumCnt = reader.ReadByte();
            for (int i = 0; i < usedNetMomentumCnt; i++)
            {
                byte isOffensive = reader.ReadByte();
                int momentumTID = reader.ReadInt32();
                byte useCnt = reader.ReadByte();
            }


            // Each sequence entry is a byte, two int32, two int16, a byte and a double, 22 bytes
            // in all.
            byte cnt = reader.ReadByte();
            for (int i = 0; i < cnt; i++)
            {
                byte is_away = reader.ReadByte();
                int playing_sequence = reader.ReadInt32();
                int max_sequence = reader.ReadInt32();
                short random_ratio = reader.ReadInt16();
                short critical_ratio = reader.ReadInt16();
                byte sort_order = reader.ReadByte();
                double command_time = reader.ReadDouble();


                int homeSeq = 0, awaySeq = 0;
                if (is_away == 0)
                {
                    homeSeq = playing_sequence;
                    awaySeq = max_sequence;
                }
                else
                {
                    homeSeq = max_sequence;
                    awaySeq = playing_sequence;
                }
            }

            // A second list with the same 22-byte entry layout follows.
            byte cnt2 = reader.ReadByte();
            for (int i = 0; i < cnt2; i++)
            {
                byte is_away = reader.ReadByte();
                int playing_sequence = reader.ReadInt32();
                int max_sequence = reader.ReadInt32();
                short random_ratio = reader.ReadInt16();
                short critical_ratio = reader.ReadInt16();
                byte sort_order = reader.ReadByte();
                double command_time = reader.ReadDouble();


                int homeSeq = 0, awaySeq = 0;
                if (is_away == 0)
                {
                    homeSeq = playing_sequence;
                    awaySeq = max_sequence;
                }
                else
                {
                    homeSeq = max_sequence;
                    awaySeq = playing_sequence;
                }
            }

            float[] aaBatterInningScore = new float[9];
            // Each chart entry is an index byte and a team byte followed by 18 int16 values.
            byte lChartDataCount = reader.ReadByte();
            for (int i = 0; i < lChartDataCount; i++)
            {
                byte pitting_index = reader.ReadByte();

                int team_useridx = reader.ReadByte();
                // A team byte of 0 means home; any nonzero value counts as away.
                bool is_away = (team_useridx == 0) ? false : true;

                for (int j = 0; j < 9; j++)
                {
                    aaBatterInningScore[j] = (float)reader.ReadInt16();

                    aaBatterInningScore[j] = (float)reader.ReadInt16();
                }
            }

            // Each entry of this list is one byte followed by three int16 values.
            byte spiderCount = reader.ReadByte();      // 거미줄 압축 총 카운트 수
            for (int i = 0; i < spiderCount; i++)
            {
                int pitching_index = reader.ReadByte();      // 얼마나 거미줄 압축 됨

                for (int j = 0; j < 3; j++)
                {
                    int data = reader.ReadInt16();           // 정해진 거미줄 압축 구간
                }

            }
            // The situation block is the last section read; everything below works only with
            // values already read.
            OnRead_E_MATCH_GAME_RESULT_SITUATION( reader, out gameLoader.gameSituation );

#region Local PlayData apply

            // The raw field byte is cast straight to FieldType, so the server's field encoding has
            // to match that enum.
            quickMatchMgr.MyTeamField = (FieldType)fiieldType;
            quickMatchMgr.matchStatus = (MatchStatus)matchStatus;
            
            quickMatchMgr.StadiumTID = stadiumTID;
            quickMatchMgr.SetWeatherTypeByWeatherTID( weatherTID );
            quickMatchMgr.SetTimeTypeByTimeTID(timeTID);
            // The play type is set only when a rule row was found for pitcherOrder.
            if( elem != null )  quickMatchMgr.SetPlayType(elem.TID);

            // The opponent is the side that is not the user's team. When the away block is the
            // user's, the home block supplies the opponent ID and name. If neither block matched
            // the account, the away side is taken as the opponent.
            if( matchLoader.awayTeamData.isUserTeam == false )
            {
                quickMatchMgr.opGameIndex = matchLoader.awayTeamData.userID;
                quickMatchMgr.opPlayerName = matchLoader.awayTeamData.teamName;
            }
            else
            {
                quickMatchMgr.opGameIndex = matchLoader.homeTeamData.userID;
                quickMatchMgr.opPlayerName = matchLoader.homeTeamData.teamName;
            }

            quickMatchMgr.AwayTeamTID = matchLoader.awayTeamData.teamTID;
            quickMatchMgr.AwayTeam.uniformTID = matchLoader.awayTeamData.teamUniformTID;
            quickMatchMgr.AwayTeam.starter = matchLoader.awayTeamData.starter;
            quickMatchMgr.AwayTeam.emblemTID = matchLoader.awayTeamData.emblemTID;
            // Each lineup entry is looked up in that team's roster by card TID, and the card gets
            // its pitcher and batter position and index from the entry.
            for( var i = 0; i < matchLoader.awayTeamData.players.Count; ++i )
            {
                PlayerBase p = quickMatchMgr.AwayTeam.roster.FindCard( matchLoader.awayTeamData.players[i].cardTID );
                p.pitcherPosition = (PlayerPosition)matchLoader.awayTeamData.players[i].pitcher_pos;
                p.pitcherIndex = matchLoader.awayTeamData.players[i].pitcher_idx;
                p.batterPosition = (PlayerPosition)matchLoader.awayTeamData.players[i].batter_pos;
                p.batterIndex = matchLoader.awayTeamData.players[i].batter_idx;
            }

            quickMatchMgr.HomeTeamTID = matchLoader.homeTeamData.teamTID;
            quickMatchMgr.HomeTeam.uniformTID = matchLoader.homeTeamData.teamUniformTID;
            quickMatchMgr.HomeTeam.starter = matchLoader.homeTeamData.starter;
            quickMatchMgr.HomeTeam.emblemTID = matchLoader.homeTeamData.emblemTID;
            for( var i = 0; i < matchLoader.homeTeamData.players.Count; ++i )
            {
                PlayerBase p = quickMatchMgr.HomeTeam.roster.FindCard( matchLoader.homeTeamData.players[i].cardTID );
                p.pitcherPosition = (PlayerPosition)matchLoader.homeTeamData.players[i].pitcher_pos;
                p.pitcherIndex = matchLoader.homeTeamData.players[i].pitcher_idx;
                p.batterPosition = (PlayerPosition)matchLoader.homeTeamData.players[i].batter_pos;
                p.batterIndex = matchLoader.homeTeamData.players[i].batter_idx;
            }

#endregion
        }

        /// <summary>
        /// This request has no body; only the protocol ID is sent under the lock.
        /// </summary>
        public static Result OnSend_R_MATCHROOM_HOME_AWAY_CHANGE()
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE);

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_HOME_AWAY_CHANGE);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
        {
            // Both user IDs must resolve to teams; if either lookup returns null, nothing changes.
            // Otherwise MyTeamField follows the away team's isMyTeam flag: mine gives Away,
            // anything else gives Home.
            int awayUserID = reader.ReadInt32();
            int homeUserID = reader.ReadInt32();

            QuickMatch.Team awayTeam = quickMatchMgr.GetTeam(awayUserID);
            QuickMatch.Team homeTeam = quickMatchMgr.GetTeam(homeUserID);

            if (awayTeam != null && homeTeam != null)
            {
                awayTeam.fieldType = FieldType.Away;
                homeTeam.fieldType = FieldType.Home;

                if (awayTeam.isMyTeam)
                {
                    quickMatchMgr.MyTeamField = FieldType.Away;
                }
                else
                {
                    quickMatchMgr.MyTeamField = FieldType.Home;
                }

            }


        }

        public static Result OnSend_R_MATCHROOM_USER_CHANGE(int TeamListUID, int UniformUID, List<PlayerBase> lstData, int starter)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE);

            // Layout: team list UID, uniform UID, a zero byte, a starter byte and a count byte.
            // Each player then adds a card TID, a position byte and a slot index byte, the same
            // per-player layout as the lineup load request.
            writer.Serialize(TeamListUID);
            writer.Serialize(UniformUID);
            writer.Serialize((byte)0);   // seq use
            writer.Serialize((byte)starter);
            writer.Serialize((byte)lstData.Count);
            for (int i = 0; i < lstData.Count; ++i)
            {
                writer.Serialize(lstData[i].cardTID);
                writer.Serialize((byte)(lstData[i].position));
                writer.Serialize((byte)(lstData[i].slotIndex));
            }

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_USER_CHANGE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_USER_CHANGE);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_USER_CHANGE(PacketRead reader)
        {
            // Header: user index, team TID and uniform TID as int32, then a sequence-use byte and
            // a starter byte.
            int userIdx = reader.ReadInt32();
            int teamTID = reader.ReadInt32();
            int uniformTID = reader.ReadInt32();
            int useSeqCnt = reader.ReadByte();
            byte starter = (byte)reader.ReadByte();

            QuickMatch.Team changeTeam = null;

            // The event goes to the local team when its user index equals the account ID,
            // otherwise to the opponent. The stored team TID is written only when it differs from
            // the event's.
            if (Singleton<UserInfo>.Inst.accountID == userIdx)
            {
                if (quickMatchMgr.MyTeamTID != teamTID)
                {
                    quickMatchMgr.MyTeamTID = teamTID;
                }

                changeTeam = quickMatchMgr.myTeam;
            }
            else
            {
                if (quickMatchMgr.OpponentTeamTID != teamTID)
                {
                    quickMatchMgr.OpponentTeamTID = teamTID;
                }

                changeTeam = quickMatchMgr.opTeam;
            }

            // Uniform and starting pitcher are set before the per-card entries are read.
            changeTeam.uniformTID = uniformTID;
            quickMatchMgr.SetStartingPitcher(changeTeam, starter);

            // Each entry is a card TID, a position byte and an index byte, applied to the matching
            // card in changeTeam's roster.
            byte objectCount = reader.ReadByte();
            for (int i = 0; i < objectCount; ++i)
            {
                int cardTID = reader.ReadInt32();
                byte pos = reader.ReadByte();
                byte index = reader.ReadByte();

                PlayerBase pb = changeTeam.roster.FindCard(cardTID);
                pb.SetPosition((PlayerPosition)pos);
                pb.SetIndex(index);
            }
        }

        public static Result OnSend_R_MATCHROOM_GAME_CHANGE(byte gameTypeInning, int StadiumTID, int WeatherOptionTID, int TimeOptionTID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE);

            // Layout: inning-type byte, then stadium, weather option and time option TIDs as
            // int32; OnRecv_E_MATCHROOM_GAME_CHANGE reads the same layout.
            writer.Serialize(gameTypeInning);
            writer.Serialize(StadiumTID);
            writer.Serialize(WeatherOptionTID);
            writer.Serialize(TimeOptionTID);

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_GAME_CHANGE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_GAME_CHANGE);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_GAME_CHANGE(PacketRead reader, out int playTypeTID, out int stadiumTID, out int weatherOptionTID, out int timeOptionTID)
        {
            byte gameType = reader.ReadByte();
            stadiumTID = reader.ReadInt32();
            weatherOptionTID = reader.ReadInt32();
            timeOptionTID = reader.ReadInt32();

            // The inning byte becomes a play-type TID: 1 gives 1, 4 gives 2, 9 gives 3, 0 gives 4,
            // and anything else gives -1. Example: a nine-inning game sends 9 and yields
            // playTypeTID 3.
            switch (gameType)
            {
                case 1: playTypeTID = 1;  break;
                case 4: playTypeTID = 2;  break;
                case 9: playTypeTID = 3;  break;
                case 0: playTypeTID = 4;  break;
                default: playTypeTID = -1;  break;
            }
        }

        public static Result OnSend_R_MATCHROOM_EXPEL()
        {
            // The expel and destroy requests below follow the same pattern as the home/away
            // request: lock, waiting UI, and a body with no fields.
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL);

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_EXPEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_EXPEL);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_EXPEL(PacketRead reader)
        {

        }

        public static Result OnSend_R_MATCHROOM_DESTROY()
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY);

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_DESTROY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_DESTROY);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_DESTROY(PacketRead reader)
        {
            WaitingUI.Active(false);

            // The user index is read, but the reset below runs whoever it names.
            int userIndex = reader.ReadInt32();

            // Packet Receive 이벤트 처리
            quickMatchMgr.MyTeamField = FieldType.Home;
            // The room state is reset: the field goes back to Home, the opponent TID to 0 and both
            // ready flags are cleared. The state returns to Random for vsUser and to Friend for
            // every other mode.
            quickMatchMgr.OpponentTeamTID = 0;
            quickMatchMgr.isMyReady = false;
            quickMatchMgr.isOpponentReady = false;
            if (quickMatchMgr.PlayMode == QuickMatch.Mode.vsUser)
            {
                quickMatchMgr.state = QuickMatch.State.Random;
            }
            else
            {
                quickMatchMgr.state = QuickMatch.State.Friend;
            }
        }


        public static Result OnSend_R_MATCHROOM_READY(byte isReady)
        {
            if (!Packet.Lock(PROTOCOL_TYPE_AX.R_MATCHROOM_READY))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.R_MATCHROOM_READY);

            // isReady is sent as the raw byte; the event handler treats only 1 as ready.
            writer.Serialize(isReady);

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_MATCHROOM_READY(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.R_MATCHROOM_READY);
            WaitingUI.Active(false);

            Result res = new Result(reader);

            if (res.isOK)
            {
            }

            return res;
        }

        public static void OnRecv_E_MATCHROOM_READY(PacketRead reader)
        {
            int accountID = reader.ReadInt32();
            byte isReady = reader.ReadByte();


            // The flag goes to the local or the opponent slot by comparing the account ID. Only 1
            // counts as ready, so any other byte clears the flag.
            if (Singleton<UserInfo>.Inst.account.accountID == (int)accountID)
            {
                quickMatchMgr.isMyReady = (isReady == 1);
            }
            else
            {
                quickMatchMgr.isOpponentReady = (isReady == 1);
            }

            // Once both flags are true, the state moves to Random_MatchStart for vsUser or to
            // Friend_MatchStart otherwise. Clearing a flag does not move the state back.
            if (quickMatchMgr.isMyReady && quickMatchMgr.isOpponentReady)
            {
                if (quickMatchMgr.PlayMode == QuickMatch.Mode.vsUser)
                {
                    quickMatchMgr.state = QuickMatch.State.Random_MatchStart;
                }
                else
                {
                    quickMatchMgr.state = QuickMatch.State.Friend_MatchStart;
                }
            }
        }

        #endregion // 경기 진행 전 방 정보

        #region MATCH_GAME_RESULT

        public static void OnRecv_E_MATCH_GAME_RESULT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT);
            WaitingUI.Active(false);

            // The header is seven bytes: inning type, user index, field type, a skipped byte,
            // playing inning type, playing inning and another skipped byte. Only the last two
            // inning values reach gameLoader.
            byte ingingType = reader.ReadByte(); // ingingType
            byte userIdx = (byte)reader.ReadByte();
            PlayType playType = PlayType.Play;


            byte fieldType          = (byte)reader.ReadByte();
            reader.ReadByte();
            byte playingInningType  = (byte)reader.ReadByte();
            byte playingInning      = (byte)reader.ReadByte();
            reader.ReadByte();

            // 게임 정보 공급원
            DataManager matchDataMgr = quickMatchMgr.matchDataMgr;
            GameLoader gameLoader = new GameLoader();

            gameLoader.isNetMode = true;
            gameLoader.playType = playType;
            // Team TIDs and user codes come from the current matchDataMgr rather than from the
            // packet.
            gameLoader.homeTeamInfo.teamTID = matchDataMgr.homeTeamTID;
            gameLoader.homeTeamInfo.userID = matchDataMgr.teamMgr.homeTeam.userCode;
            gameLoader.awayTeamInfo.teamTID = matchDataMgr.awayTeamTID;
            gameLoader.awayTeamInfo.userID = matchDataMgr.teamMgr.awayTeam.userCode;
            gameLoader.playInning = playingInning;
            gameLoader.playInningType = (InningType)playingInningType;


            // 이닝별 스코어
            int i_loop;
            int inningListCnt = reader.ReadInt16();
            // Each inning entry is a byte inning, a byte half and an int16 score. Top halves go to
            // away and Bottom halves to home; any other half is dropped.
            for (i_loop = 0; i_loop < inningListCnt; ++i_loop)
            {
                byte inning      = (byte)reader.ReadByte();
                byte inningType  = (byte)reader.ReadByte();
                int inningScore  = (short)reader.ReadInt16();
                switch ((InningType)inningType)
                {
                    case InningType.Top:    gameLoader.awayTeamInfo.inningScore.Add( new xInningScore( inning, inningScore ) ); break;
                    case InningType.Bottom: gameLoader.homeTeamInfo.inningScore.Add( new xInningScore( inning, inningScore ) ); break;
                }
            }

            // 선수 기록 - 원정, 홈
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gameLoader.awayTeamInfo.players);
            OnRead_E_MATCH_GAME_RESULT_P_LIST(reader, out gameLoader.homeTeamInfo.players);
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.awayTeamInfo.changeDatas); 
            OnRead_E_MATCH_PLAYER_CHANGE_LIST(reader, out gameLoader.homeTeamInfo.changeDatas);
            // Record lists here are home-first and pitchers-first, the reverse of the order the
            // match-enter reader uses.
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.pitcherRecords); 
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.homeTeamInfo.batterRecords);
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.pitcherRecords); 
            OnRead_E_MATCH_PLAYER_RECORD(reader, out gameLoader.awayTeamInfo.batterRecords); 
            gameLoader.winPitcherID = (int)reader.ReadInt32();
            gameLoader.losePitcherID = (int)reader.ReadInt32();
            gameLoader.savePitcherID = (int)reader.ReadInt32();

            // 경기 결과 - 덕아웃까지 상황 
            OnRead_E_MATCH_GAME_RESULT_SITUATION( reader, out gameLoader.gameSituation );

            // matchDataMgr 갱신
            gameLoader.ApplyMatchResult(matchDataMgr);


            // 경기 결과 - momentumGrowthPopup
            byte momentumGrowthPopup = reader.ReadByte();
            // The result was applied to matchDataMgr above, before these fields were read, so
            // nothing from here on reaches it. Each growth entry is two int32 values.
            for (i_loop = 0; i_loop < momentumGrowthPopup; ++i_loop)
            {
                int MomentumTID = reader.ReadInt32();
                int IncreaseLV = reader.ReadInt32();
            }

            // From here to the item list, values are read in order to reach the currency totals:
            // experience, four int32 match values, then three reward type and value pairs.
            long myExp = reader.ReadInt64();

            int matchHighPitch = reader.ReadInt32();
            int matchHighPitchResult = reader.ReadInt32();
            int matchStamina = reader.ReadInt32();
            int matchMomentumCnt = reader.ReadInt32();  // 사용 했던 모멘텀 카드 개수 

            byte rewardType1 = reader.ReadByte();
            int rewardValue1 = reader.ReadInt32();
            byte rewardType2 = reader.ReadByte();
            int rewardValue2 = reader.ReadInt32();
            byte rewardType3 = reader.ReadByte();
            int rewardValue3 = reader.ReadInt32();

            // 경기 결과 - getItemPopup
            byte getItemPopup = reader.ReadByte();
            // Each item entry is two int32 values.
            for (i_loop = 0; i_loop < getItemPopup; ++i_loop)
            {
                int itemTID = reader.ReadInt32();
                int count = reader.ReadInt32();
            }

            long currentGold = reader.ReadInt64();
            long currentCash = reader.ReadInt64();
            long currentMileage = reader.ReadInt64();

            // bonusGold follows the three totals; only the totals are passed to SetMoney.
            long bonusGold = reader.ReadInt64();

            userInfo.SetMoney(MoneyType.Gold, currentGold);
            userInfo.SetMoney(MoneyType.Cash, currentCash);
            userInfo.SetMoney(MoneyType.Mileage, currentMileage);

            // The ASERVER connection is closed only after the whole result has been read and the
            // money has been set.
            netMgr.Disconnect(SERVER_TYPE.ASERVER);
        }

        public static bool ReadPacket_Statistic(PacketRead reader, ref Statistic.Data statistic)
        {
            // A null statistic is replaced with a new Data, and the ref parameter hands it back to
            // the caller.
            if( statistic == null ) statistic = new Statistic.Data();
            statistic.teamTID = reader.ReadInt32();
            statistic.win = reader.ReadInt32();
            statistic.draw = reader.ReadInt32();
            statistic.lose = reader.ReadInt32();

            statistic.pitcherRec.SetTeamTID(statistic.teamTID);
            statistic.batterRec.SetTeamTID(statistic.teamTID);

            // Pitcher values are RecordMax int32 counts, stored by index as PitcherRecord.Type.
            // These records are int32 on the wire, unlike the int16 match records.
            int pitcherCount = (int)PitcherRecord.Type.RecordMax;
            for( var i = 0; i < pitcherCount; ++i )
            {
                var pitcherRecordCount = reader.ReadInt32();
                if( i < (int)PitcherRecord.Type.RecordMax ) statistic.pitcherRec.SetRecord( (PitcherRecord.Type)i, pitcherRecordCount );
            }

            // Batter values are always 18 int32 reads. An index at or above BatterRecord.Type.Max
            // is read and dropped, so the stream stays aligned.
            int batterCount = 18;
            for( var i = 0; i < batterCount; i++ )
            {
                var batterRecordCount = reader.ReadInt32();
                if( i < (int)BatterRecord.Type.Max ) statistic.batterRec.SetRecord( (BatterRecord.Type)i, batterRecordCount );
            }

            // The return value is true only when a positive team TID was read.
            return (statistic != null && 0 < statistic.teamTID);
        }

        /// <summary>
        /// The status is sent as one byte, with no lock and no waiting UI.
        /// </summary>
        public static Result OnSend_N_MATCH_STATUS(MatchStatus status)
        {
            var writer = netMgr.PacketEx(PROTOCOL_TYPE_AX.N_MATCH_STATUS);
            writer.Serialize( (byte)status );

            return writer.SendPacketAx() ? Result.OK : Result.Failed;
        }

        public static void OnRecv_E_MATCH_STATUS(PacketRead reader)
        {
            MatchStatus status = (MatchStatus)reader.ReadByte();
            Debug.LogWarningFormat("E_MATCH_STATUS {0}", status);

            // Only Buff and Ready are stored in matchStatus; any other status is only logged.
            switch( status )
            {
                case MatchStatus.Buff:    quickMatchMgr.matchStatus = MatchStatus.Buff; break;
                case MatchStatus.Ready:   quickMatchMgr.matchStatus = MatchStatus.Ready; break;
            }
        }

#endregion


        /// <summary>
        /// 가상 매치 시작
        /// </summary>
        public static Result OnSend_N_QUICKMATCH_AI_MATCH_START()
        {
            // The start notice has no payload, takes no lock and shows no waiting UI.
            var writer = netMgr.PacketEx(PROTOCOL_TYPE.N_QUICKMATCH_AI_MATCH_START);

            return writer.SendPacketEx() ? Result.OK : Result.Failed;
        }

        public static void OnRead_A_ITEM_INFO(PacketRead reader)
        {
            // A count byte, then five int32 values per item: index, UID, TID, count and enhance.
            // The count type passed to AddItem is 0 for every entry.
            int itemCount = (int)reader.ReadByte();
            for ( int i = 0; i < itemCount; ++i)
            {
                int itemIdx = (int)reader.ReadInt32();
                int itemUID = (int)reader.ReadInt32();
                int itemTID = (int)reader.ReadInt32();
                byte itemCntType = (byte)0;
                int itemCnt = (int)reader.ReadInt32();
                int itemEnhance = (int)reader.ReadInt32();

                itemMgr.AddItem(itemIdx, itemUID, itemTID, itemCntType, itemCnt, itemEnhance);
            }
        }

    };
}
