/*
 * Builds and parses the client's packets for the home-run race challenge and for championship
 * custom rooms: room lists and searches, creating and joining rooms, secret checks, the
 * championship server address, member pages and lineups. Each request locks its protocol type,
 * often shows the waiting indicator, writes its fields in a fixed order and sends. The matching
 * reply handler unlocks the same type, hides the indicator, builds a Result from the reader and
 * reads the payload only when that Result is OK. Room and member records are parsed by shared
 * helpers, and the results land in champMgr.customMode (room list, current room, member list) and
 * in userInfo's money. The server-config reply stores the championship server address and connects
 * to it; a successful connection sends R_USER_JOIN_CHAMP, and that reply joins the room. Reads are
 * sequential, so every field the server writes must be read in the same order, even fields that
 * are not kept.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Match;
using Battlehub.RTHandles;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// 홈런레이스 기록 전송
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END( int contentTID )
        {
            // The reply handler unlocks this same R_ type, so the send and receive sides must name
            // the same enum value.
            PROTOCOL_TYPE pt = PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END;

            // When Lock fails, nothing is serialized or sent and the caller gets Result.Locked.
            if ( !Packet.Lock(pt) )
                return Result.Locked;

            PacketWriter writer = netMgr.PacketEx( pt, PACKET_ENCRYPT_TYPE.pET_NONE );
            // The payload is a single int, the content TID.
            writer.Serialize( contentTID );

            // A failed send returns Result.Failed.
            if(!writer.SendPacketEx(false))
                return Result.Failed;
            
            return Result.OK;
        }
        public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END( PacketRead reader )
        {
            PROTOCOL_TYPE pt = PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END;

            // Unlock comes before the Result is parsed, so the lock is cleared for error replies
            // as well as OK ones.
            Packet.Unlock(pt);

            // The Result is built from the reader first, so the result header must precede the
            // payload in the stream.
            Result result = new Result(reader);

            if( result.isOK )
            {
                int nUserID;
                int nUserExp;
                int nUserScore;
                byte cRankNum;
                int nAccountUID;
                int nUserScoreAc;

                int nNationUID, nDevisionUID, nAccountInfo, nScore, nRewardensOption;
                
                // Reply layout: three ints, a byte count of ranking rows of five ints each, then
                // two trailing ints.
                nUserID = reader.ReadInt32();
                nUserExp     = reader.ReadInt32();
                nUserScore     = reader.ReadInt32();

                // The row count is a byte, so there are at most 255 rows. A zero count goes
                // straight to the two trailing ints.
                cRankNum = reader.ReadByte( );
                for ( int i = 0; i < cRankNum; i++ )
                {
                    nNationUID  = reader.ReadInt32();
                    nDevisionUID  = reader.ReadInt32();
                    nAccountInfo  = reader.ReadInt32();
                    nScore  = reader.ReadInt32();
                    nRewardensOption  = reader.ReadInt32();
                }
                nAccountUID  = reader.ReadInt32();
                nUserScoreAc  = reader.ReadInt32();
            }
            return result;
        }
        /// <summary>
        /// 홈런레이스 한회 결과
        /// </summary>
        public static Result OnSend_N_CHALLENGE_HR_RACE_TURNEND( int hitResult, int distance, bool isHomerun, int cycling, int structureType )
        {
            PROTOCOL_TYPE pt = PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_TURNEND;

            if ( !Packet.Lock(pt) )
                return Result.Locked;

            PacketWriter writer = netMgr.PacketEx( pt, PACKET_ENCRYPT_TYPE.pET_NONE );

            // Five ints in this order: hit result, distance, home-run flag, cycling and structure
            // type.
            writer.Serialize( hitResult );
            writer.Serialize( distance );
            // The bool goes out as a 4-byte int, 1 for true and 0 for false, because the
            // conditional yields an int.
            writer.Serialize( isHomerun == true ? 1 : 0 );
            writer.Serialize( cycling );
            writer.Serialize( structureType );

            if(!writer.SendPacketEx(false))
                return Result.Failed;
            
            return Result.OK;
        }
        /// <summary>
        /// 홈런레이스 버닝상태 변경
        /// </summary>
        public static Result OnSend_N_CHALLENGE_HR_RACE_BURNING_STATE( bool isBurning )
        {
            PROTOCOL_TYPE pt = PROTOCOL_TYPE.N_CHALLENGE_HR_RACE_BURNING_STATE;

            if ( !Packet.Lock(pt) )
                return Result.Locked;

            PacketWriter writer = netMgr.PacketEx( pt, PACKET_ENCRYPT_TYPE.pET_NONE );

            // The burning flag is sent the same way, as an int 1 or 0.
            writer.Serialize( isBurning == true ? 1 : 0 );

            if(!writer.SendPacketEx(false))
                return Result.Failed;
            
            return Result.OK;
        }

        /// <summary>
        /// Fills the caller's RoomInfo from one room record and returns true. It is shared by the
        /// default-list, search and join-info replies, which read records back to back, so it must
        /// consume exactly one record's bytes.
        /// </summary>
        public static bool OnRead_CHAMP_ROOMINFO( PacketRead reader, Championship.RoomInfo roomInfo )
        {
            if(roomInfo == null)
                roomInfo = new Championship.RoomInfo();

            // Clear runs before the fields are filled, so values from an earlier record do not
            // carry over.
            roomInfo.Clear();

            // Record layout: int index, byte mode, byte state, string name, byte password flag,
            // int password, int round, int member count, manager int ID, byte division, string
            // name, int emblem, int skin, long exp, four option ints and int remaining seconds.
            int roomIndex = reader.ReadInt32();
            int champType = reader.ReadByte();
            int champState = reader.ReadByte();
            string roomName = reader.ReadString();
            int hasPassword = reader.ReadByte();
            int password  = reader.ReadInt32();
            int roundNo = reader.ReadInt32();
            int memberCount = reader.ReadInt32();
            int managerIndex = reader.ReadInt32();
            byte managerDivision = reader.ReadByte();
            string managerName = reader.ReadString();
            int emblemTID = reader.ReadInt32();
            int skinTID = reader.ReadInt32();
            long managerExp = reader.ReadInt64();
            int inningType = reader.ReadInt32();
            int entryType = reader.ReadInt32();
            int moneyType = reader.ReadInt32();
            int dynamicCardType = reader.ReadInt32();
            int remainSeconds = reader.ReadInt32();

            // The four option TIDs, the name and the password are bundled into a RoomSetInfo and
            // applied through ApplyRoomInfo. RoomSetInfo is the same type OnSend_R_CHAMP_CREATE
            // serializes.
            Championship.RoomSetInfo roomSetInfo = new Championship.RoomSetInfo();
            roomSetInfo.roomName = roomName;
            roomSetInfo.password = 0;   // 비밀번호는 Secret체크시 받자.
            roomSetInfo.playerTypeTID = dynamicCardType;
            roomSetInfo.inningOptionTID = inningType;
            roomSetInfo.entryOptionTID = entryType;
            roomSetInfo.costOptionTID = moneyType;
            roomSetInfo.password = password;   // 패스워드 적용..
            roomInfo.ApplyRoomInfo( roomSetInfo );

            roomInfo.roomID = roomIndex;
            // The raw bytes are cast straight to the ChampMode and ChampState enums.
            roomInfo.champType = (Championship.ChampMode)champType;
            roomInfo.champState = (Championship.ChampState)champState;
            // Any nonzero flag byte marks the room as secret.
            roomInfo.isSecret = ( hasPassword > 0 ? true : false );
            roomInfo.roundNo = roundNo;

            roomInfo.memberCount = memberCount;

            roomInfo.managerInfo.accountID = managerIndex;
            roomInfo.managerInfo.accountDivision = managerDivision;
            roomInfo.managerInfo.accountName = managerName;
            roomInfo.managerInfo.emblemTID = emblemTID;
            roomInfo.managerInfo.skinTID = skinTID;
            roomInfo.managerInfo.accountExp = managerExp;

            roomInfo.roundRemainSec = remainSeconds;

            if(roomInfo.champState == Championship.ChampState.Wait)
            {
                // Only rooms in the Wait state get joinBlockSec. The table value is multiplied by
                // 60 and subtracted from the remaining seconds: with remainSeconds 900 and a table
                // value of 10, joinBlockSec = 900 - 600 = 300. If fewer seconds remain than the
                // table allows, the result is negative.
                roomInfo.joinBlockSec = remainSeconds - ChampionshipDefineTBL.GetData( ChampionshipDefineData.RoomStartEnterWaitTime ) * 60;
            }

            return true;
        }
        /// <summary>
        /// Creates and resets a new User, then reads one member record: int ID, byte division,
        /// string name, int emblem, int skin, long exp, byte connection state, int login seconds
        /// and a double join time. The join-info reply and the join event both use it.
        /// </summary>
        public static bool OnRead_CHAMP_MEMBERINFO( PacketRead reader, out Championship.User userInfo )
        {
            userInfo = new Championship.User();
            userInfo.Reset( );

            userInfo.accountID          = reader.ReadInt32( );
            userInfo.accountDivision    = reader.ReadByte( );
            userInfo.accountName        = reader.ReadString();
            userInfo.emblemTID = reader.ReadInt32();            // 엠블렘TID        INT(4)
            userInfo.skinTID = reader.ReadInt32();               // UI스킨TID        INT(4)
            userInfo.accountExp = reader.ReadInt64();           // 계정경험치        INT(8)
            userInfo.connectState = reader.ReadByte();          // 플레이어 연결 상태  TINYINT(1)
            userInfo.loginSec = reader.ReadInt32();             // 마지막 로그인.     INT(4)
            userInfo.joinDate = reader.ReadDouble();            // UTC 시간 가입신청 시간

            return true;
        }
        /// <summary>
        /// Reads one round-match record: two ints (round, match), two byte enums (state, draw
        /// type), two int seeds, two short scores, two short records and the int winning seed. Top
        /// and bottom sides alternate.
        /// </summary>
        static bool OnRead_CHAMP_MATCHINFO( PacketRead reader, out Championship.RoundMatch match )
        {
            match = new Championship.RoundMatch();

            match.roundNo = reader.ReadInt32();                 // 라운드번호        INT(4)
            match.matchNo = reader.ReadInt32();                 // 매치번호        INT(4)
            match.matchState = (Championship.MatchState)reader.ReadByte();          //  매칭상태        INT(1)
            match.drawType = (Championship.DrawRecType)reader.ReadByte();          //  추첨형태        INT(1)
            match.topSeedNo = reader.ReadInt32();               // 시드번호        INT(4)
            match.botSeedNo = reader.ReadInt32();               // 시드번호        INT(4)
            match.topScore = reader.ReadInt16();                // 스코어        SMALLINT(2)
            match.botScore = reader.ReadInt16();                // 스코어        SMALLINT(2)
            match.topRecord = reader.ReadInt16();               // 전적            SMALLINT(2)
            match.botRecord = reader.ReadInt16();               // 전적            SMALLINT(2)
            match.winSeedNo = reader.ReadInt32();               // 승리시드번호     INT(4)

            return ( match != null ? true : false );
        }
        /// <summary>
        /// Runs when the championship-server connection finishes. On success it sends the join
        /// request for the current custom-mode room ID. On failure it does nothing.
        /// </summary>
        static void OnCHXConnectResult_Champ( NetworkResult result )
        {
            if(result.bResult)
                OnSend_R_USER_JOIN_CHAMP( champMgr.customMode.roomID );
        }
        /// <summary>
        /// On a successful A-server connection, the game mode is switched to the custom event match
        /// before R_USER_JOIN is sent with the A-server device ID and the match ID cast to int.
        /// </summary>
        static void OnAConnectResult_Champ( NetworkResult result )
        {
            if ( result.bResult )
            {
                GameData.OnMatchMode( GameMode.EventMatch, GameSubMode.EventMatch_Custom );

                OnSend_R_USER_JOIN( GetDeviceID( SERVER_TYPE.ASERVER ), (int)champMgr.customMode.matchID );
            }
        }
        public static Result OnSend_R_CHAMP_LOBBY_INFO()
        {
            // The Lock result is not checked here, so the request is sent whatever Lock returns.
            // The waiting indicator stays up until the reply handler hides it.
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO, PACKET_ENCRYPT_TYPE.pET_NONE );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Only the result header is read from this reply.
        /// </summary>
        public static Result OnRecv_A_CHAMP_LOBBY_INFO( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_LOBBY_INFO );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            { }
            return result;
        }

        public static Result OnSend_R_CHAMP_DEFAULT_LIST( int startIdx, int count )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST, PACKET_ENCRYPT_TYPE.pET_NONE );

            // A start index of 0 is sent as 1. For example, (0, 20) goes out as 1 and 20, while
            // (21, 20) goes out unchanged.
            if ( startIdx == 0 )
                startIdx = 1;

            writer.Serialize( startIdx );
            writer.Serialize( count );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Rebuilds customMode.roomList from the reply and returns the start index and total count
        /// through the out parameters. Both stay 0 when the result is not OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_DEFAULT_LIST( PacketRead reader, out int startIndex, out int maxCount )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_DEFAULT_LIST );
            WaitingUI.Active( false );

            startIndex = 0;
            maxCount = 0;

            Result result = new Result( reader );

            if ( result.isOK )
            {
                // The list is cleared only on an OK reply, so an error reply leaves the previous
                // list in place.
                champMgr.customMode.roomList.Clear();

                startIndex = reader.ReadInt32();
                // This count is read only to advance past it, keeping the reader aligned with
                // maxCount.
                int count = reader.ReadInt32();
                maxCount = reader.ReadInt32();

                // The room count is a byte, so one page holds at most 255 rooms, each parsed in
                // place by OnRead_CHAMP_ROOMINFO.
                byte roomCount = reader.ReadByte();
                for(int i = 0; i < roomCount; ++i)
                {
                    // A new RoomInfo is made for each record, so every list entry is a separate
                    // object.
                    Championship.RoomInfo roomInfo = new Championship.RoomInfo();
                    if( OnRead_CHAMP_ROOMINFO( reader, roomInfo ) )
                    {
                        champMgr.customMode.roomList.Add( roomInfo );
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Layout: name, a password-flag byte, the password int, then the inning, entry, cost and
        /// player-type option TIDs, an int 0 and a byte hero-set count.
        /// </summary>
        public static Result OnSend_R_CHAMP_CREATE( Championship.RoomSetInfo roomSetInfo )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_CREATE );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_CREATE, PACKET_ENCRYPT_TYPE.pET_NONE );

            writer.Serialize( roomSetInfo.roomName );
            // The flag is 0 when the password is 0 or negative and 1 otherwise. A password of 1234
            // sends flag 1 and 1234, a password of 0 sends flag 0 and 0. The password int is
            // written in both cases.
            writer.Serialize( ( 0 >= roomSetInfo.password ? (byte)0 : (byte)1 ) );
            writer.Serialize( roomSetInfo.password );
            writer.Serialize( roomSetInfo.inningOptionTID );
            writer.Serialize( roomSetInfo.entryOptionTID );
            writer.Serialize( roomSetInfo.costOptionTID );
            writer.Serialize( roomSetInfo.playerTypeTID );
            writer.Serialize( 0 );

            // heroSetCount is fixed at 0, so only the count byte is written. Each entry would be
            // int UID, int card TID, byte inning and byte position.
            int heroSetCount = 0;
            writer.Serialize( (byte)heroSetCount );
            for ( int i = 0; i < heroSetCount; ++i )
            {
                int playerUID = 0, cardTID = 0, positionTID = 0, inning = 1;
                writer.Serialize( playerUID );
                writer.Serialize( cardTID );
                writer.Serialize( (byte)inning );
                writer.Serialize( (byte)positionTID );
            }

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// On success the current room is cleared and then joined by the returned index, and gold
        /// and cash from the reply are written to userInfo.
        /// </summary>
        public static Result OnRecv_A_CHAMP_CREATE( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_CREATE );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                // Clear comes before JoinRoom so the joined room starts from reset fields.
                champMgr.customMode.roomInfo.Clear();

                int champIndex = reader.ReadInt32();
                champMgr.customMode.JoinRoom( champIndex );

                // These two ints precede the money fields and must be read to reach them.
                int hasLcEntry = reader.ReadInt32();
                int lcEntryType = reader.ReadInt32();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();

                // The absolute gold and cash values from the server are set directly.
                userInfo.SetMoney( MoneyType.Gold, gold );
                userInfo.SetMoney( MoneyType.Cash, cash );
            }
            return result;
        }

        /// <summary>
        /// Only the room index is serialized. When Lock fails the request is not sent and
        /// Result.Locked is returned.
        /// </summary>
        public static Result OnSend_R_CHAMP_JOININFO( int champIndex, int password )
        {
            if ( !Packet.Lock( PROTOCOL_TYPE.R_CHAMP_JOININFO ) )
                return Result.Locked;

            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_JOININFO, PACKET_ENCRYPT_TYPE.pET_NONE );

            writer.Serialize( champIndex );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Parses the room record into customMode.roomInfo, then rebuilds the member list from a
        /// byte count of member records.
        /// </summary>
        public static Result OnRecv_A_CHAMP_JOININFO( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_JOININFO );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                // A failed room read returns a new Result carrying the protocol name and code
                // 1001. A failed member read uses code 1002.
                if ( !OnRead_CHAMP_ROOMINFO( reader, champMgr.customMode.roomInfo ) )
                    return new Result( PROTOCOL_TYPE.R_CHAMP_JOININFO.ToString(), 1001 );

                // 멤버정보 리스트
                champMgr.customMode.memberList.Clear();

                // The member count is one byte, at most 255 members.
                byte count = (byte)reader.ReadByte( );
                for(int i = 0; i < count; ++i )
                {
                    Championship.User user = null;
                    if(!OnRead_CHAMP_MEMBERINFO(reader, out user))
                        return new Result( PROTOCOL_TYPE.R_CHAMP_JOININFO.ToString(), 1002 );

                    // Each parsed member is handed to JoinPlayer before the single sort after the
                    // loop.
                    champMgr.customMode.JoinPlayer( user );
                }
                // Sorting once after all members are added sets the final order of memberList.
                champMgr.customMode.memberList.Sort();
            }
            return result;
        }

        /// <summary>
        /// Layout: room index, a password that is always 0 here, an int 0 and a zero hero-set count
        /// byte. This matches the tail of the create request.
        /// </summary>
        public static Result OnSend_R_CHAMP_JOIN( int champIndex )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_JOIN );
            WaitingUI.Active( true );

            int password = 0;

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE );

            writer.Serialize( champIndex );
            writer.Serialize( password );

            writer.Serialize( 0 );
            int heroSetCount = 0;
            writer.Serialize( (byte)heroSetCount );
            for ( int i = 0; i < heroSetCount; ++i )
            {
                int playerUID = 0, cardTID = 0, positionTID = 0, inning = 1;
                writer.Serialize( playerUID );
                writer.Serialize( cardTID );
                writer.Serialize( (byte)inning );
                writer.Serialize( (byte)positionTID );
            }

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// The reply layout and handling match OnRecv_A_CHAMP_CREATE: clear, join by index, skip
        /// two ints, then set gold and cash.
        /// </summary>
        public static Result OnRecv_A_CHAMP_JOIN( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_JOIN );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                champMgr.customMode.roomInfo.Clear();

                int champIndex = reader.ReadInt32();
                champMgr.customMode.JoinRoom( champIndex );

                int hasLcEntry = reader.ReadInt32();
                int lcEntryType = reader.ReadInt32();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                userInfo.SetMoney( MoneyType.Gold, gold );
                userInfo.SetMoney( MoneyType.Cash, cash );
            }
            return result;
        }

        public static Result OnSend_R_CHAMP_SECRET_CHECK( int champIndex )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK, PACKET_ENCRYPT_TYPE.pET_NONE );

            // Only the room index is sent. The reply says whether the room needs a password.
            writer.Serialize( champIndex );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Both outs are zeroed first, so callers see 0 and 0 whenever the result is not OK.
        /// </summary>
        public static Result OnRecv_A_CHAMP_SECRET_CHECK( PacketRead reader, out int champIndex, out byte isSecretRoom )
        {
            champIndex = 0;
            isSecretRoom = 0;
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_SECRET_CHECK );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                champIndex = reader.ReadInt32();
                // The secret flag is one byte. The caller decides how to treat nonzero values.
                isSecretRoom = reader.ReadByte();
            }
            return result;
        }
        public static Result OnSend_R_CHAMP_SERVER_CONFIG()
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG, PACKET_ENCRYPT_TYPE.pET_NONE );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// On success this reads the championship server's IP and port, stores them for CHAMPSERVER
        /// and starts a connection to that server type. The connection callback then sends the room
        /// join.
        /// </summary>
        public static Result OnRecv_A_CHAMP_SERVER_CONFIG( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_SERVER_CONFIG );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                string ip = reader.ReadStringA();
                // The port arrives as a signed short and is cast to ushort. For example, port
                // 50000 is read as -15536 and the cast restores 50000.
                ushort port = (ushort)reader.ReadInt16();

                netMgr.UpdateAddress( SERVER_TYPE.CHAMPSERVER, ip, port );
                // The address is stored before the connect starts, so the connection targets the
                // address just read.
                netMgr.ConnectToServerEx( kc ?? (kc = OnCHXConnectResult_Champ), SERVER_TYPE.CHAMPSERVER );
            }
            return result;
        }
        public static Result OnSend_R_CHAMP_JOININFO_MEMBER( int champIndex, int page )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER, PACKET_ENCRYPT_TYPE.pET_NONE );

            // The room index and then the page number are sent.
            writer.Serialize( champIndex );
            writer.Serialize( page );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        public static Result OnRecv_A_CHAMP_JOININFO_MEMBER( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_JOININFO_MEMBER );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            // Only the result header is read from this reply.
            if ( result.isOK )
            { }
            return result;
        }
        public static Result OnSend_R_CHAMP_SEARCH( Championship.RoomSearchInfo roomSearchInfo )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_SEARCH );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE );

            // The filter order here is player type, inning, entry, cost. The create request puts
            // player type last, and the reply echoes the filters as inning, entry, cost, player
            // type.
            writer.Serialize( roomSearchInfo.startRoomIndex );
            writer.Serialize( roomSearchInfo.roomCount );
            writer.Serialize( roomSearchInfo.playerTypeTID );
            writer.Serialize( roomSearchInfo.inningTID );
            writer.Serialize( roomSearchInfo.entryTID );
            writer.Serialize( roomSearchInfo.costTID );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Works like the default-list reply but reads four echoed filter ints before the room
        /// count. Each room record is parsed by OnRead_CHAMP_ROOMINFO into a fresh RoomInfo.
        /// </summary>
        public static Result OnRecv_A_CHAMP_SEARCH( PacketRead reader, out int startIndex, out int maxCount )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_SEARCH );
            WaitingUI.Active( false );

            startIndex = 0;
            maxCount = 0;

            Result result = new Result( reader );

            if ( result.isOK )
            {
                // The previous search or list results are dropped only when the reply is OK.
                champMgr.customMode.roomList.Clear();

                startIndex = reader.ReadInt32();
                int count = reader.ReadInt32();
                maxCount = reader.ReadInt32();

                // The four filter ints must be consumed in this order to reach the room count
                // byte.
                int inningTID = reader.ReadInt32();
                int entryTID = reader.ReadInt32();
                int costTID = reader.ReadInt32();
                int playerTypeTID = reader.ReadInt32();

                byte roomCount= reader.ReadByte();
                for( int i = 0; i < roomCount; ++i )
                {
                    Championship.RoomInfo roomInfo = new Championship.RoomInfo();
                    if(OnRead_CHAMP_ROOMINFO(reader, roomInfo))
                    {
                        champMgr.customMode.roomList.Add( roomInfo );
                    }
                }
            }
            return result;
        }

        public static void OnRecv_E_CHAMP_CANCEL( PacketRead reader )
        {
            // The cancel event carries one byte, read here into roomIndex.
            int roomIndex = reader.ReadByte();
        }
        // 구단주의 경기별 로드 인경우 
        public static Result OnSend_R_CHAMP_USER_LINEUP_INFO( int gameIndex )
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO, PACKET_ENCRYPT_TYPE.pET_NONE );

            // Only the game index is sent.
            writer.Serialize( gameIndex );

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Reads an account header, uniform and patch data, lineup card records and staff records,
        /// in that order, and writes them to the Unity log. Every field has to be read, because the
        /// next section starts where the previous one ends.
        /// </summary>
        public static Result OnRecv_A_CHAMP_USER_LINEUP_INFO( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_USER_LINEUP_INFO );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                int gameIndex = reader.ReadInt32();
                int division = reader.ReadByte();
                string accountName = reader.ReadString();
                int emblemTID = reader.ReadInt32();
                int uiSkinTID = reader.ReadInt32();
                long gameExp = reader.ReadInt64();
                int userState = reader.ReadByte();
                int lastLoginSeconds = reader.ReadInt32();
                // One more int follows the login seconds and is read to keep the reader aligned.
                int reserved = reader.ReadInt32();

                // Uniform/ lineup 데이터 읽기.
                int uniformTID = reader.ReadInt32();                // 착용중인 유니폼TID
                int uniformEffectTID = reader.ReadInt32();          // 착용중인 유니폼TID
                int uniformSeconds = reader.ReadInt32();            // 착용기간(초)
                int patchTID = reader.ReadInt32();                  // 착용중인 패치TID
                int patchEffectTID = reader.ReadInt32();            // 착용중인 유니폼TID
                int patchSeconds = reader.ReadInt32();              // 착용기간(초)

                // The format places the label before the value, so this prints for example
                // "gameIndex:7".
                Debug.Log( string.Format( "{1}:{0}", gameIndex, "gameIndex" ) );
                Debug.Log( string.Format( "{1}:{0}", division, "divisoin" ) );
                Debug.Log( string.Format( "{1}:{0}", accountName, "accountName" ) );
                Debug.Log( string.Format( "{1}:{0}", emblemTID, "emblemTID" ) );
                Debug.Log( string.Format( "{1}:{0}", uiSkinTID, "uiSkinTID" ) );
                Debug.Log( string.Format( "{1}:{0}", gameExp, "gameExp" ) );
                Debug.Log( string.Format( "{1}:{0}", userState, "userState" ) );
                Debug.Log( string.Format( "{1}:{0}", lastLoginSeconds, "lastLoginSeconds" ) );
                Debug.Log( string.Format( "{1}:{0}", uniformTID, "uniformTID" ) );
                Debug.Log( string.Format( "{1}:{0}", uniformEffectTID, "uniformEffectTID" ) );
                Debug.Log( string.Format( "{1}:{0}", uniformSeconds, "uniformSeconds" ) );
                Debug.Log( string.Format( "{1}:{0}", patchTID, "patchTID" ) );
                Debug.Log( string.Format( "{1}:{0}", patchEffectTID, "patchEffectTID" ) );
                Debug.Log( string.Format( "{1}:{0}", patchSeconds, "patchSeconds" ) );

                // Card record layout: int card TID, int condition TID, byte inning, byte position,
                // byte lineup, 21 bytes, then three int skill values.
                int count = reader.ReadByte( );
                for ( int i = 0; i < count; ++i )
                {
                    int cardTID = reader.ReadInt32();
                    int conditionTID = reader.ReadInt32();
                    int inning = reader.ReadByte();
                    int positionTID = reader.ReadByte();
                    int lineup = reader.ReadByte();
                    int totalAddStat = 0;
                    // add totalStat
                    for ( int k = 0; k < 21; ++k )
                    {
                        totalAddStat += reader.ReadByte();
                    }
                    // Skill
                    int tmp1 = reader.ReadInt32();      // 스킬
                    int tmp2 = reader.ReadInt32();      // 스킬
                    int tmp3 = reader.ReadInt32();      // 스킬

                    Debug.Log( string.Format( "cardTID:{0} Lineup:[P:{1} I:{2}] ConditionTID:{3}({4}) totalAddStat:{5} Skill[{6},{7},{8}]", cardTID, lineup, positionTID, conditionTID, inning, totalAddStat, tmp1, tmp2, tmp3 ) );
                }

                // Staff
                int mgrTid = 0;
                // Staff record layout: byte type, int TID, byte, int expire. The count is one
                // byte.
                int staffCount = reader.ReadByte( );
                for(int i = 0; i < staffCount; ++i)
                {
                    int type = reader.ReadByte();
                    int tid = reader.ReadInt32();
                    int idleSkillGroup = reader.ReadByte();
                    int expire = reader.ReadInt32();

                    // When several staff entries have type 0, the last one's TID stays in mgrTid.
                    if ( type == 0 )
                        mgrTid = tid;

                    Debug.Log( string.Format( "Staff Type:{0} TID:{1} Expire:{2}", type, tid, expire ) );
                }
            }
            return result;
        }
        // Lineup 업데이트( 챔피언쉽 대기실 )
        public static Result OnSend_R_CHAMP_LINEUP_UPDATE()
        {
            Packet.Lock( PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE );
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE, PACKET_ENCRYPT_TYPE.pET_NONE );

            // Layout: an int 0, then a hero count byte that is fixed at 0, so no entries follow.
            writer.Serialize( 0 );

            // 선발출전 선수
            int heroCount = 0;
            writer.Serialize( (byte)heroCount );
            for ( int i = 0; i < heroCount; ++i )
            {
                int playerUID = 0, cardTID = 0, positionTID = 0, inning = 1;
                writer.Serialize( playerUID );
                writer.Serialize( cardTID );
                writer.Serialize( (byte)inning );
                writer.Serialize( (byte)positionTID );
            }

            if ( !writer.SendPacketEx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// Same sections as the lineup-info reply, except there is no account header: a game index,
        /// uniform and patch ints, then card records and staff records with identical layouts.
        /// </summary>
        public static Result OnRecv_A_CHAMP_LINEUP_UPDATE( PacketRead reader)
        {
            Packet.Unlock( PROTOCOL_TYPE.R_CHAMP_LINEUP_UPDATE );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                // Uniform/ lineup 데이터 읽기.
                int gameIndex = reader.ReadInt32();
                int uniformTID = reader.ReadInt32();                // 착용중인 유니폼TID
                int uniformEffectTID = reader.ReadInt32();          // 착용중인 유니폼TID
                int uniformSeconds = reader.ReadInt32();            // 착용기간(초)
                int patchTID = reader.ReadInt32();                  // 착용중인 패치TID
                int patchEffectTID = reader.ReadInt32();            // 착용중인 유니폼TID
                int patchSeconds = reader.ReadInt32();              // 착용기간(초)
                Debug.Log( string.Format( "{1}:{0}", uniformTID, "uniformTID" ) );
                Debug.Log( string.Format( "{1}:{0}", uniformEffectTID, "uniformEffectTID" ) );
                Debug.Log( string.Format( "{1}:{0}", uniformSeconds, "uniformSeconds" ) );
                Debug.Log( string.Format( "{1}:{0}", patchTID, "patchTID" ) );
                Debug.Log( string.Format( "{1}:{0}", patchEffectTID, "patchEffectTID" ) );
                Debug.Log( string.Format( "{1}:{0}", patchSeconds, "patchSeconds" ) );

                int count = reader.ReadByte();
                for (int i = 0; i < count; ++i)
                {
                    int cardTID = reader.ReadInt32();
                    int conditionTID = reader.ReadInt32();
                    int inning = reader.ReadByte();
                    int positionTID = reader.ReadByte();
                    int lineup = reader.ReadByte();
                    int totalAddStat = 0;
                    // add totalStat
                    for (int k = 0; k < 21; ++k)
                    {
                        totalAddStat += reader.ReadByte();
                    }
                    // Skill
                    int tmp1 = reader.ReadInt32();      // 스킬
                    int tmp2 = reader.ReadInt32();      // 스킬
                    int tmp3 = reader.ReadInt32();      // 스킬

                    Debug.Log(string.Format("cardTID:{0} Lineup:[P:{1} I:{2}] ConditionTID:{3}({4}) totalAddStat:{5} Skill[{6},{7},{8}]", cardTID, lineup, positionTID, conditionTID, inning, totalAddStat, tmp1, tmp2, tmp3));
                }

                // Staff
                int mgrTid = 0;
                int staffCount = reader.ReadByte();
                for (int i = 0; i < staffCount; ++i)
                {
                    int type = reader.ReadByte();
                    int tid = reader.ReadInt32();
                    int idleSkillGroup = reader.ReadByte();
                    int expire = reader.ReadInt32();

                    // The last type-0 staff entry's TID is the one kept.
                    if (type == 0)
                        mgrTid = tid;

                    Debug.Log(string.Format("Staff Type:{0} TID:{1} Expire:{2}", type, tid, expire));
                }
            }
            return result;
        }

        /// <summary>
        /// The join goes to the championship server. It uses the CHX protocol type, writes the
        /// CHAMPSERVER device ID with SerializeA and sends through SendPacketChx rather than
        /// SendPacketEx.
        /// </summary>
        public static Result OnSend_R_USER_JOIN_CHAMP( int matchID )
        {
            if ( !Packet.Lock( PROTOCOL_TYPE_CHX.R_USER_JOIN ) )
                return Result.Locked;
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE_CHX.R_USER_JOIN, PACKET_ENCRYPT_TYPE.pET_NONE );

            writer.SerializeA( GetDeviceID( SERVER_TYPE.CHAMPSERVER ) );
            writer.Serialize( matchID );

            if ( !writer.SendPacketChx( false ) )
                return Result.Failed;

            return Result.OK;
        }
        /// <summary>
        /// On success the ChampUnearnedWin setting is turned off before the room index from the
        /// reply is joined.
        /// </summary>
        public static Result OnRecv_A_USER_JOIN_CHAMP( PacketRead reader )
        {
            Packet.Unlock( PROTOCOL_TYPE_CHX.R_USER_JOIN );
            WaitingUI.Active( false );

            Result result = new Result( reader );

            if ( result.isOK )
            {
                GameSetting.UpdateSetting( SettingType.ChampUnearnedWin, false );

                int champIndex = reader.ReadInt32();
                champMgr.customMode.JoinRoom( champIndex );
            }
            return result;
        }
        /// <summary>
        /// Handles another member joining. It parses one member record, adds it, re-sorts the list
        /// and sets roomInfo.memberCount from the list size. A failed read returns code 1001 and
        /// leaves the list unchanged.
        /// </summary>
        public static Result OnRecv_E_CHAMP_JOIN( PacketRead reader )
        {
            Championship.User userInfo = null;
            if(!OnRead_CHAMP_MEMBERINFO(reader, out userInfo))
                return new Result( PROTOCOL_TYPE_CHX.E_CHAMP_JOIN.ToString(), 1001 );

            champMgr.customMode.JoinPlayer( userInfo );
            champMgr.customMode.memberList.Sort();

            // The count is taken from the list after the add, so it reflects however JoinPlayer
            // handled the new member.
            champMgr.customMode.roomInfo.memberCount = champMgr.customMode.memberList.Count;
            return Result.OK;
        }

        public static Result OnSend_R_CHAMP_INFO()
        {
            if ( !Packet.Lock( PROTOCOL_TYPE_CHX.R_CHAMP_INFO ) )
                return Result.Locked;
            WaitingUI.Active( true );

            var writer = netMgr.PacketEx( PROTOCOL_TYPE_CHX.R_CHAMP_INFO, PACKET_ENCRYPT_TYPE.pET_NONE );

            // The load flag is cleared before sending, so it is false from the moment of the
            // request. If the send fails, the flag stays false.
            champMgr.customMode.roomInfo.isLoadComplete = false;

            if ( !writer.SendPacketChx( false ) )
                return Result.Failed;

            return Result.OK;
        }
    }
}
