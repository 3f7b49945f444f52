/*
 * Handles the postseason packets: starting a match, reporting its end and claiming the reward. The
 * start response reads the environment, team, player and staff data from the packet and uses up
 * any item spent. It then fills a Match.DataLoader and a GameLoader and applies them to the
 * schedule's match data manager. The end response updates win and loss counts, player experience,
 * stamina and fatigue, and then moves the schedule forward. The reward response moves the season
 * into its result state. Each sender locks its protocol type and shows the waiting overlay until
 * the matching response unlocks it.
 */
using UnityEngine;
using System.Collections.Generic;
using MyClub;
using LeagueSeason;

using PROTOCOL_TYPE = Net.PROTOCOL_TYPE;
using Result = Net.Result;

namespace Net
{
	public static partial class GProtocol
	{
		//포스트시즌 경기 시작 요청
		public static Result OnSend_R_SEASON_POSTSEASON_MATCH_START( byte playType, int uniformTID, int awayTeamTID, int homeTeamTID, int itemUID )
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);

			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START);
			writer.Serialize( playType );		// type 0:랜덤선공 1:선공 2:후공
			writer.Serialize( itemUID );		// 사용할 아이템 UID
			// The packet sends the home team before the away team, the reverse of the parameter
			// order.
			writer.Serialize( homeTeamTID );
			writer.Serialize( awayTeamTID );
			
			Debug.LogFormat("Send Packet >>> PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START( {0}, {1}, {2}, {3} )",playType, itemUID, homeTeamTID, awayTeamTID );
			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}

		public static Result OnRecv_A_SEASON_POSTSEASON_MATCH_START( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_START);
			WaitingUI.Active(false);

			Result netResult = new Result(reader);
			if( netResult.isOK )
			{                
                LeagueSeason.ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
				TeamManager teamMgr = seasonMgr.teamMgr;
				Match.DataManager matchDataMgr = scheduleMgr.matchDataMgr;
				Match.DataLoader dataLoader = new Match.DataLoader();
				Match.GameLoader gameLoader = new Match.GameLoader();
				
                byte typeValue = reader.ReadByte();
				// The same play type is applied as both the starting and the current type, in the
				// schedule and in the game loader.
				Match.PlayType play = LeagueManager.ConvertByteToPlayType( typeValue );
				FieldType fieldType = (FieldType)reader.ReadByte ();

				int weather = reader.ReadInt32();
				int timeType = reader.ReadInt32();
				byte temperature = reader.ReadByte();
				int uniformTID = reader.ReadInt32();
				int sponsorTID = reader.ReadInt32();
				int stadiumTID = reader.ReadInt32();
				int pennantTID = reader.ReadInt32();
				int itemTID = reader.ReadInt32();
				int itemCount = reader.ReadInt32();
				int awayTeamTID = reader.ReadInt32();
				int homeTeamTID = reader.ReadInt32();
				int awayTeamOrder = reader.ReadByte();
				int homeTeamOrder = reader.ReadByte();
				// Both head coach IDs start at 0 and are filled in later from the staff section of
				// the packet.
				int awayHeadcoachID = 0;
				int homeHeadcoachID = 0;

				scheduleMgr.ApplyPlayType( play, play );
				ItemBase itemData;
				// When itemTID is positive, one item is used up locally. A null result returns
				// code 1001, and a remaining count on the item that differs from the itemCount the
				// server sent returns code 1002.
				if( 0 < itemTID ) {
					itemData = itemMgr.UseItem( itemTID, 1 );
					if( itemData == null )	return new Result( (ushort)0, (ushort)1001 );
					if( itemData.itemCount != itemCount )	return new Result( (ushort)0, (ushort)1002 );
				}

				dataLoader.gameNo = scheduleMgr.GetMatchNo();
				dataLoader.weatherTID = weather;
				dataLoader.timeTID = timeType;
				dataLoader.temperature = temperature;
				dataLoader.playStyle = scheduleMgr.playStyle;
				dataLoader.passInning = scheduleMgr.passInning;
				// The stadium comes from the home team's TID.
				dataLoader.stadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(homeTeamTID);

				dataLoader.isWithDH = true;
				dataLoader.isAllStar = false;

				// If no setting exists for playInning, innings default to starting at 1 and ending
				// at 12.
				PlayTypeSettingData playData = PlayTypeSettingTBL.GetData( scheduleMgr.playInning );
				dataLoader.startInning = playData == null ? 1 : playData.startInning;
				dataLoader.endInning = playData == null ? 12 : playData.endInning;

				// A failure to build the away team returns code 1001 and a failure for the home
				// team returns 1002; fieldType marks which side belongs to the user.
				if( !OnRead_SEASON_MATCH_TEAM( ref dataLoader.awayTeamData, awayTeamTID, awayTeamOrder, fieldType==FieldType.Away, uniformTID ) ) {
					return new Result( (ushort)0, (ushort)1001 );
				}
				if( !OnRead_SEASON_MATCH_TEAM( ref dataLoader.homeTeamData, homeTeamTID, homeTeamOrder, fieldType==FieldType.Home, uniformTID ) ) {
					return new Result( (ushort)0, (ushort)1002 );
				}

				// Player lists are read away first, then home; the side opposite fieldType then
				// gets its AI players filled from its team TID, and neither side does if fieldType
				// is neither Away nor Home.
				OnRead_A_MATCH_PLAYER_LIST_MYCLUB( reader, out dataLoader.awayTeamData.players );
				OnRead_A_MATCH_PLAYER_LIST_MYCLUB( reader, out dataLoader.homeTeamData.players );
				if( fieldType == FieldType.Away ) {
					OnRead_A_SEASON_MATCH_AI_PLAYER( homeTeamTID, ref dataLoader.homeTeamData.players );
				}
				else if( fieldType == FieldType.Home ) {
					OnRead_A_SEASON_MATCH_AI_PLAYER( awayTeamTID, ref dataLoader.awayTeamData.players );
				}

				OnRead_A_STAFF_MYCLUB( reader, ref awayHeadcoachID );
				OnRead_A_STAFF_MYCLUB( reader, ref homeHeadcoachID );
				// Recent records are built from the team TIDs and do not read from the packet.
				OnRead_A_SEASON_RECENT_RECORD( awayTeamTID, ref dataLoader.awayRecord );
				OnRead_A_SEASON_RECENT_RECORD( homeTeamTID, ref dataLoader.homeRecord );

				gameLoader.playTypeBegin = play;
				gameLoader.playType = play;
				gameLoader.playInning = dataLoader.startInning;

                //게임 관련 아이템 세팅
				MyClub.Utility.OnActiveHeadCoach( awayHeadcoachID, ref dataLoader.awayTeamData.players );
				// Sponsor and pennant go only to the user's side. For example, with fieldType
				// Home, the away side gets 0 and 0 while the home side gets sponsorTID and
				// pennantTID.
				MyClub.Utility.OnActiveEquip( fieldType!=FieldType.Away ? 0 : sponsorTID, ref dataLoader.awayTeamData.players );
				MyClub.Utility.OnActiveEquip( fieldType!=FieldType.Away ? 0 : pennantTID, ref dataLoader.awayTeamData.players );

				MyClub.Utility.OnActiveHeadCoach( homeHeadcoachID, ref dataLoader.homeTeamData.players );
				MyClub.Utility.OnActiveEquip( fieldType!=FieldType.Away ? sponsorTID : 0, ref dataLoader.homeTeamData.players );
				MyClub.Utility.OnActiveEquip( fieldType!=FieldType.Away ? pennantTID : 0, ref dataLoader.homeTeamData.players );

				// A failed apply returns code 1004 before the game loader is applied.
				if( !dataLoader.ApplyMatchData( matchDataMgr ) ) {
					return new Result( (ushort)0, (ushort)1004 );
				}
				matchDataMgr.ApplyGameLoader( gameLoader );

				//플레이어기록 랭킹 1~5위 생성
				if( !matchDataMgr.isQuickPlay ) {
					// Errors in building the top five rankings or the season records are only
					// logged and pause the editor; the OK result is still returned.
					if (	!MyClub.Utility.BuildPlayerRecRankInfo( matchDataMgr, FieldType.Away, 5 ) ||
							!MyClub.Utility.BuildPlayerRecRankInfo( matchDataMgr, FieldType.Home, 5 ) ) {
						Debug.LogError( "!!!--ERROR--!!!" );
						Debug.Break ();
					}

					if (	!MyClub.Utility.BuildSeasonPlayerRecords( matchDataMgr, FieldType.Away ) ||
							!MyClub.Utility.BuildSeasonPlayerRecords( matchDataMgr, FieldType.Home ) ) {
						Debug.LogError( "!!!--ERROR--!!!" );
						Debug.Break ();
					}
				}
			}
		
			return netResult;
		}
		
		//포스트시즌 경기 종료 보고
		public static Result OnSend_R_SEASON_POSTSEASON_MATCH_END()
		{
			if( !Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END) ) {
				return Result.Locked;
			}
			WaitingUI.Active(true);
            
			PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END);
			writer.Serialize( (byte)0 );			//사용하지 않는 필드, 임의의 값 설정

			if( !writer.SendPacketEx(false) )
				return Result.Failed;
			return Result.OK;
		}
		
		//포스트시즌 경기 종료 보고 응답
		public static Result OnRecv_A_SEASON_POSTSEASON_MATCH_END( PacketRead reader )
		{
			Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_MATCH_END);
			WaitingUI.Active(false);

			Result netResult = new Result(reader);
			if( netResult.isOK )
			{
				byte leagueState = (byte)reader.ReadByte ();
				byte seriesType = reader.ReadByte();
				byte result = reader.ReadByte();
				byte gameNum = reader.ReadByte ();
				byte winCount = (byte)reader.ReadByte ();
				byte loseCount = (byte)reader.ReadByte();
				// The win and loss counts are set before any experience is handled.
				seasonMgr.SetGameCount (winCount, loseCount);
				byte totalRankValue = (byte)reader.ReadByte ();

				//지급경험치 처리
				seasonMgr.gameReward.NewPlayerExp( totalRankValue );

				// 출전 경험치
				int currentIndex = gameNum - 1;
				// gameNum is 1-based, so for example game 7 gives currentIndex 6 and slot 1.
				// Starting pitchers in any other slot are skipped, while every other lineup player
				// gets an entry.
				int playerIndex = currentIndex % 5;
				List<PlayerBase> lineup = myClubMgr.roster.GetPlayers( RosterType.Lineup );
				for( int i=0; i<lineup.Count; i++ ) {
					if( lineup[i].position == PlayerPosition.SP && lineup[i].slotIndex != playerIndex ) {
						continue;
					}
					seasonMgr.gameReward.AddPlayerExp( lineup[i], 0, lineup[i].myClubInfo.training.exp, 0 );
				}

				// Each entry is 4 + 4 + 1 + 1 = 10 bytes, and all of it is read even when the card
				// is not found, which keeps later entries aligned.
				for( int index=0; index<totalRankValue; index++ ) {
					int uniqueID = (int)reader.ReadInt32 ();
					int addExp = (int)reader.ReadInt32 ();
					byte useStamina = (byte)reader.ReadByte();
					byte fatigue = (byte)reader.ReadByte ();
					PlayerBase card = myClubMgr.roster.FindCard( uniqueID );
					if( card != null && card.myClubInfo != null ) {
						card.myClubInfo.training.AddExp( addExp );
						card.useStamina = useStamina;
						card.fatigue = fatigue;
						// The matching reward entry takes the added experience and the total after
						// AddExp, so its total includes this game.
						foreach( Match.GameReward.EXP exp in seasonMgr.gameReward.addExpList ) {
							if( exp.uID == uniqueID ) {
								exp.addExp = addExp;
								exp.totalExp = card.myClubInfo.training.exp;
							}
						}
					}
				}

				// 리그 상태 설정
				ScheduleManager scheduleMgr = seasonMgr.scheduleMgr;
				// The schedule moves to the series and game number first, then records the result,
				// then the match state becomes Result.
				scheduleMgr.Next( (SeriesType)seriesType, (int)gameNum );
				scheduleMgr.Result( (int)result );
				seasonMgr.OnMatchState(MatchState.Result);
				Debug.LogFormat( "#Network : League PR MatchEnd {0} {1}", gameNum, seriesType );
			}
			return netResult;
		}

        // 포스트시즌 보상
        public static Result OnSend_R_SEASON_POSTSEASON_REWARD()
		{
            if (!Packet.Lock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD))
            {
                return Result.Locked;
            }
            WaitingUI.Active(true);
			
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD);
			if (!writer.SendPacketEx(false))
				return Result.Failed;
			return Result.OK;
		}
		
        // 포스트시즌 보상 응답
        public static Result OnRecv_A_SEASON_POSTSEASON_REWARD( PacketRead reader )
		{
            Packet.Unlock(PROTOCOL_TYPE.R_SEASON_POSTSEASON_REWARD);
			WaitingUI.Active(false);
			Result netResult = new Result(reader);
			if( netResult.isOK )
			{
				byte seasonTypeValue = (byte)reader.ReadByte();
				seasonMgr.OnSeasonState(ProgressState.Result);
				// On a reward response the season enters its result state, and then the schedule
				// moves to the given series with game number 0.
				seasonMgr.scheduleMgr.Next( (SeriesType)seasonTypeValue, 0, false );
			}
			return netResult;
		}
	}
}
