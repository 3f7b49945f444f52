/*
 * Builds and parses the quick match packets for the shared GProtocol class. Each OnSend method
 * takes the packet lock for its protocol type, usually raises the waiting overlay, writes its
 * fields in the order the server expects and sends. The matching A response handler releases that
 * lock and hides the overlay, then reads a Result. Only when that Result is OK does it read the
 * body, in the same fixed order, into quickMatchMgr or into out parameters. E handlers take server
 * pushes. The invite and answer flow shares state through quickMatchMgr.friendVersusInfo, which
 * the invite sender fills and the answer sender reads.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using Manage;
using QuickMatch;
using MyClub;
using LeagueSeason;
using System;

namespace Net
{
	public static partial class GProtocol
	{
        /// <summary>
        /// Only a successful connection switches game data to quick match mode and sends the join
        /// request; a failed one does nothing here.
        /// </summary>
        private static void OnConnectResult_QuickMatch( NetworkResult result )
        {
            if( result.bResult ) {
                GameData.OnMatchMode( Match.GameMode.QuickMatch, Match.GameSubMode.None );
                // The join carries the device ID for the A server type and the game number from
                // the quick match setup info, so that setup must be filled before connecting.
                OnSend_R_USER_JOIN( GetDeviceID(SERVER_TYPE.ASERVER), quickMatchMgr.matchDataMgr.setInfo.gameNo );
            }
        }

		//빠른 경기 메인시작
		public static Result OnSend_R_QUICKMATCH_MAININFO()
		{
			// Lock returns false while a request of the same type is still pending, so a second
			// call returns Locked without sending; the matching response handler releases the
			// lock.
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO) ) {
				return Result.Locked;
			}
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}
		
		//빠른 경기 메인시작 응답
		public static Result OnRecv_A_QUICKMATCH_MAININFO( PacketRead reader )
		{
			// The lock is released before anything is read, so the request can be sent again even
			// if reading fails below.
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
				// The count is one byte, so 0 to 255 entries; with zero, Calculate still runs on
				// the existing list.
				int count = reader.ReadByte();
				
				for( int i=0; i<count; i++ ) {
					Statistic.Data data = new Statistic.Data();
					// A failed entry stops reading at once and returns a new result carrying the
					// server value with code 1001, so Calculate is not run.
					if( !ReadPacket_Statistic( reader, ref data ) ) {
						return new Result((ushort)netResult.server, 1001);
					}
					quickMatchMgr.mainMenuInfo.statistic.Add(data);
				}
				
				// Runs after every entry has been added, so computed values cover the whole list.
				quickMatchMgr.mainMenuInfo.Calculate();
			}
			return netResult;
		}

		
		//빠른 경기 신청
		public static Result OnSend_R_QUICKMATCH_INFO()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_INFO) ) {
				return Result.Locked;
			}
			// The waiting overlay stays up until the response handler hides it.
			WaitingUI.Active(true);
            
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_INFO);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}
		
		//빠른 경기 신청 응답
		public static Result OnRecv_A_QUICKMATCH_INFO( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_INFO);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
				// The server sends the time as an OLE Automation date double, which FromOADate
				// turns into a DateTime.
				System.DateTime rosterUpdateTime = System.DateTime.FromOADate( reader.ReadDouble() );
				quickMatchMgr.SetRosterUpdateTime( rosterUpdateTime );
				
				int totalBatterCount = reader.ReadInt32();
				int totalPitcherCount = reader.ReadInt32();
				int totalPlayerCount = reader.ReadInt32();

                // Both lists are cleared before being refilled, so repeated responses do not pile
                // up entries.
                quickMatchMgr.ClearBookmarkTeam();
				quickMatchMgr.ClearMatchHistory();
				
				byte count = reader.ReadByte();
				
				for( int i=0; i<count; i++ ) {
					int teamTID = reader.ReadInt32();
                    // Bookmarks are stored by slot position i, in the order the server sent them.
                    quickMatchMgr.SetBookmarkTeamTID(i, teamTID);
				}
            }
			return netResult;
		}
		
		//즐겨찾는 팀에 추가
		public static Result OnSend_R_QUICKMATCH_FAVORITTEAM_ADD( int teamTID )
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD);
			// The team ID is the packet's only field, and the response sends it back.
			writer.Serialize( teamTID );
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}
		
		//즐겨찾는 팀에 추가응답
		public static Result OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_ADD);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
                int teamTID = reader.ReadInt32();
                // The local bookmark list changes only after the server confirms, and it uses the
                // ID from the response rather than the one sent.
                quickMatchMgr.AddBookmarkID(teamTID);
                
                string teamName = Manage.Utility.GetTeamNameFromTeamTID(teamTID);
                
                // The string looked up by 920078 is formatted with the team name as its single
                // argument.
                MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( 920078, new object[] { teamName } ) );
			}
			return netResult;
		}
		

		//즐겨찾는 팀에서 제거
		public static Result OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE( int teamTID )
		{
            if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);


            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE);
			writer.Serialize( teamTID );
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		//즐겨찾는 팀에서 제거응답
		public static Result OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE( PacketRead reader )
		{
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_FAVORITTEAM_REMOVE);
            WaitingUI.Active(false);
            
            Result netResult = new Result(reader);
			if( netResult.isOK ) {
                int teamTID = reader.ReadInt32();
                // Mirrors the add handler: it removes the ID the server returned and shows the
                // string for 920079 with the team name.
                quickMatchMgr.DelBookmarkID(teamTID);

                string teamName = Manage.Utility.GetTeamNameFromTeamTID(teamTID);
                MessageBoxUI.Open( MsgType.Ok, Manage.Utility.GetStringFormat( 920079, new object[] { teamName } ) );
			}
			return netResult;
		}

		public static Result OnSend_R_QUICKMATCH_RECORD( byte GameType, int Page )
		{
            Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);
			// The fields go out as a one-byte game type followed by a 32-bit page number.
			writer.Serialize( GameType );
			writer.Serialize( Page );
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		public static Result OnRecv_A_QUICKMATCH_RECORD( PacketRead reader )
		{
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
                // This game type applies to the record summary and to every match history entry
                // below, cast to QuickMatch.Mode.
                byte gameTypeValue = (byte)reader.ReadByte ();
                int m_GameCount = reader.ReadInt32();
                int m_WinCount = reader.ReadInt32();
                int m_LoseCount = reader.ReadInt32();
                int m_LoseWinPoling = reader.ReadInt32();
                // The arguments are passed in a different order from the reads: wins, then the
                // fourth value read, then losses.
                quickMatchMgr.SetMatchRecord( (QuickMatch.Mode) gameTypeValue, m_WinCount, m_LoseWinPoling, m_LoseCount );

                int pitcherCount = reader.ReadByte();

				// Each entry is a tag byte plus 18 int32 values, 1 + 18 × 4 = 73 bytes, and the
				// same array is refilled for every entry.
				int[] data = new int[18];
				for( int index=0; index < pitcherCount; index++ ) {
					byte tagValue = reader.ReadByte();	// 투수1군, 투수2군 등(Tag_Value)
					for( int k=0; k<18; k++ )
						data[k] = reader.ReadInt32();
					// Each entry is keyed by its own tag byte cast to QuickMatch.Mode, not by the
					// game type read above.
					quickMatchMgr.AddUserPitcherRecord( (QuickMatch.Mode) tagValue, data );
				}

                int batterCount = reader.ReadByte();

				int[] data2 = new int[18];
				for( int index=0; index < batterCount; index++ ) {
					byte tagValue = reader.ReadByte();	// 타자1군, 타자2군 등(Tag_Value)
					for( int k=0; k<18; k++ )
						data2[k] = reader.ReadInt32();
					quickMatchMgr.AddUserBatterRecord( (QuickMatch.Mode) tagValue, data2 );
				}

				QuickMatch.RecordData recordData = null;
				byte count = reader.ReadByte();
				// Every history entry is read field by field in a fixed order; dropping any read
				// would shift every later field.
				for( int index=0; index<count; index++ ) {
					int sequence = reader.ReadInt32();
					byte side = (byte)reader.ReadByte ();
					int playerTeamID = (int)reader.ReadInt32();
					int gamePlayID = (int)reader.ReadInt32();
					int opponentTeamID = (int)reader.ReadInt32();
					string opponentDeviceID = reader.ReadString();
					short scoreA = (short)reader.ReadInt16 ();
					short scoreB = (short)reader.ReadInt16 ();
					byte state = (byte)reader.ReadByte ();
					int winPitcherTID = (int)reader.ReadInt32();
					int lossPitcherTID = (int)reader.ReadInt32();
					int saverPitcherTID = (int)reader.ReadInt32();
					double dd = (double)reader.ReadDouble ();
					System.DateTime dt = System.DateTime.FromOADate(dd);
					
					recordData = new QuickMatch.RecordData();
					// Side 0 means the player was away and side 1 home. For example, side 1 with
					// playerTeamID 12 and opponentTeamID 30 gives away 30, home 12 and isHome
					// true.
					recordData.awayTeamTID = (side==0) ? playerTeamID : opponentTeamID;
					recordData.homeTeamTID = (side==1) ? playerTeamID : opponentTeamID;
					// Only the year, month and day are kept from the game time.
					recordData.year = dt.Year;
					recordData.month = dt.Month;
					recordData.day = dt.Day;
					// scoreA is always stored as the away score and scoreB as the home score,
					// whatever side the player was on.
					recordData.awayScore = scoreA;
					recordData.homeScore = scoreB;
					recordData.state = state;
					recordData.winPitcherTID = winPitcherTID;
					recordData.losePitcherTID = lossPitcherTID;
					// The opponent's device ID string is stored as the entry's name.
					recordData.name = opponentDeviceID;
					recordData.isHome = (side==1);
					quickMatchMgr.AddMatchHistory( (QuickMatch.Mode) gameTypeValue, recordData );
				}
            }
			return netResult;
		}
		
		//(무에상대)경기기록(선수)
		public static Result OnSend_R_QUICKMATCH_RECORD_PLAYER()
		{
            Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}


		//(무에상대)경기기록(선수) 응답
		public static Result OnRecv_A_QUICKMATCH_RECORD_PLAYER( PacketRead reader )
		{
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RECORD_PLAYER);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
				// One array is reused and overwritten for every pitcher and batter entry.
				int[] data = new int[18];

				int pitcherCount = reader.ReadByte();
				for( int index=0; index < pitcherCount; index++ ) {
					int uniformNumber = reader.ReadInt32 ();
					// Here each value is a 16-bit integer widened to int, so an entry is 4 + 18 ×
					// 2 = 40 bytes, unlike the 32-bit per-mode records.
					for( int k=0; k<18; k++ )
						data[k] = reader.ReadInt16();
					quickMatchMgr.AddPlayerPitcherRecord( uniformNumber, data );
				}

				int batterCount = reader.ReadByte();
				for( int index=0; index < batterCount; index++ ) {
					int uniformNumber = reader.ReadInt32();
					for( int k=0; k<18; k++ )
						data[k] = reader.ReadInt16();
					quickMatchMgr.AddPlayerBatterRecord( uniformNumber, data );
				}
			}
			return netResult;
		}
		
		//(무에상대)통계정보
		public static Result OnSend_R_QUICKMATCH_STATISTICS()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		//(무에상대)통계정보 응답
		public static Result OnSend_A_QUICKMATCH_STATISTICS( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_STATISTICS);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
				// This time is read first and passed to the statistics box when it opens.
				System.DateTime dd = System.DateTime.FromOADate( reader.ReadDouble() );
                
                int size = reader.ReadByte();
				
				// Both statistic objects are replaced rather than appended to, so each response
				// starts from new sets sized by the one-byte count.
				quickMatchMgr.data.statistic_My = new QuickMatch.Statistic(size);
				
				for( int i=0; i<size; i++ ) {
					QuickMatch.Statistic.Data data = null;
					
					// An entry is added only when ReadPacket_Statistic succeeds; a failed entry is
					// skipped and the loop moves on.
					if( ReadPacket_Statistic( reader, ref data ) ) {
                        quickMatchMgr.data.statistic_My.Add(data);
					}
				}
				
				size = reader.ReadByte();
				
				quickMatchMgr.data.statistic_Total = new QuickMatch.Statistic(size);
				
				for( int i=0; i<size; i++ ) {
					QuickMatch.Statistic.Data data = null;
					
					if( ReadPacket_Statistic( reader, ref data ) ) {
						// The index follows the loop position, so if entry 1 fails, entry 2 still
						// gets index 2.
						data.index = i;
						quickMatchMgr.data.statistic_Total.Add( data );
					}
				}
				
				// The box opens only on success, after both sets are filled.
				QuickMatchStatisticsBoxUI.Open( dd );
			}
			return netResult;
		}
		
		//(무에상대)랜덤매칭요청
		public static Result OnSend_R_QUICKMATCH_RANDOM_Q_JOIN( int teamTID, int playTypeSettingTID, int uniformTID, List<PlayerBase> lstData, int pitcherOrder )
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);

			// The field order is team, play type setting and uniform, then a constant zero byte,
			// pitcher order, and the player count and list.
			writer.Serialize( teamTID );
			writer.Serialize( playTypeSettingTID );
			writer.Serialize( uniformTID );
			// The byte is still written so that the later fields stay at their expected offsets.
			writer.Serialize( (byte)0 );				//FolderIndex !!! NO USE
			writer.Serialize( (byte)pitcherOrder );	//PitcherOrder
			writer.Serialize( (byte)( lstData.Count ) );
			// Each player entry is its card TID followed by its position and slot index, each
			// narrowed to one byte.
			for( int i=0; i<lstData.Count; i++ ) {
				writer.Serialize( lstData[i].cardTID );
				writer.Serialize( (byte)lstData[i].position );
				writer.Serialize( (byte)lstData[i].slotIndex );
			}

			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		//(무에상대)랜덤매칭요청 응답
		public static Result OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
            WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			// Nothing is read on success; this response only releases the lock and the overlay.
			if( netResult.isOK ) {
				
			}
			return netResult;
		}
		
		//(무에상대)랜덤매칭취소
		public static Result OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		//(무에상대)랜덤매칭취소 응답
		public static Result OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL( PacketRead reader )
		{
			// Both the join lock and the cancel lock are released, so after cancelling, a new join
			// or cancel can be sent whatever became of the join response.
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);
            WaitingUI.Active(false);

			Result netResult = new Result(reader);
			if( netResult.isOK ) {
				// On success the manager returns to the Random state.
				quickMatchMgr.state = State.Random;
			}
			return netResult;
		}

		//(무에상대)랜덤매칭
		public static void OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL( PacketRead reader )
		{
			// For a cancel pushed by the server, no Result is read; it clears the same locks,
			// overlay and state as a confirmed cancel.
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN);
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_CANCEL);
            WaitingUI.Active(false);

			{	// notify from server !
				quickMatchMgr.state = State.Random;
			}
		}
		
		//(무에상대)대전초대요청
		public static Result OnSend_R_QUICKMATCH_EXERCISE_INVITE( byte matchQType, int playTypeSettingTID, int nGameIndex, byte modeType )
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE);
			writer.Serialize( (byte)matchQType );
			writer.Serialize( (int)playTypeSettingTID );
			writer.Serialize( (int)nGameIndex );
			writer.Serialize( (byte)modeType );
			
			// 나중에 어떤 playTypeSettingTID 인지 알려면 여기서 참고함.
			quickMatchMgr.friendVersusInfo.opponentIndex = nGameIndex;
			// These values are stored before the send result is known, so they stay set even if
			// sending fails. The answer sender later writes matchQType and playTypeSettingTID from
			// here.
			quickMatchMgr.friendVersusInfo.matchQType = matchQType;
			quickMatchMgr.friendVersusInfo.playTypeSettingTID = playTypeSettingTID;
			return
				writer.SendPacketEx(false)
				? Result.OK
				: Result.Failed;
		}

		//(무에상대)대전초대요청 응답
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_INVITE( PacketRead reader, out QuickMatchInvite inviteData )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE);
			WaitingUI.Active(false);
			
			// The out value is always a new, empty QuickMatchInvite whatever the result; nothing
			// from the reader fills it.
			inviteData = new QuickMatchInvite();
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
			}
			return netResult;
		}

		//(무에상대)대전초대
		public static void OnRecv_E_QUICKMATCH_EXERCISE_INVITE( PacketRead reader, out byte matchQType, out int playTypeTID, out string sendUserName, out byte modeType )
		{
			// This server push has no Result header, so the four fields are read in this fixed
			// order straight into the out parameters.
			matchQType = (byte)reader.ReadByte();
			playTypeTID = (int)reader.ReadInt32();
			sendUserName = (string)reader.ReadString();	// 보낸이 userName, deviceID 대체
			modeType = (byte)reader.ReadByte();
		}

		
		//(무에상대)대전초대거절요청
		public static Result OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY);
			return
				writer.SendPacketEx(false)
				? Result.OK
				: Result.Failed;
		}

		//(무에상대)대전초대거절요청 응답
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_INVITE_DENY( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_INVITE_DENY);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
			}
			return netResult;
		}
		
		//(무에상대)대전초대거절
		public static Result OnRecv_E_QUICKMATCH_EXERCISE_INVITE_DENY( PacketRead reader )
		{
			// Unlike the other server pushes here, this one begins with a Result and touches no
			// lock.
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
			}
			return netResult;
		}
		
		//(무에상대)대전수락요청
		public static Result OnSend_R_QUICKMATCH_EXERCISE_ANSWER( byte IsAgree, byte DenyType ) {
			if( !Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
			
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER);
			// The match type and play type setting come from friendVersusInfo rather than from
			// parameters, so they must already hold the invite being answered.
			byte matchQType = quickMatchMgr.friendVersusInfo.matchQType;
			int playTypeTID = quickMatchMgr.friendVersusInfo.playTypeSettingTID;
			// The field order is agree flag, match type, play type setting TID, then deny type.
			writer.Serialize( (byte)IsAgree );
			writer.Serialize( (byte)matchQType );
			writer.Serialize( (int)playTypeTID );
			writer.Serialize( (byte)DenyType );
			return
				writer.SendPacketEx(false)
				? Result.OK
				: Result.Failed;
		}

		//(무에상대)대전수락요청 응답
		public static Result OnRecv_A_QUICKMATCH_EXERCISE_ANSWER( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER);
			WaitingUI.Active(false);
			
			Result netResult = new Result(reader);
			if( netResult.isOK ) {
			}
			return netResult;
		}
		
		//(무에상대)대전수락
		public static void OnRecv_E_QUICKMATCH_EXERCISE_ANSWER( PacketRead reader, out bool agree, out byte DenyType )
		{
			// agree is true only when the byte is exactly 1; any other value counts as a refusal.
			agree = (byte)reader.ReadByte() == 1;
			DenyType = (byte)reader.ReadByte();
		}

	}
}
