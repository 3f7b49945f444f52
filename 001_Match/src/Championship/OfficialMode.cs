/*
 * Official championship mode. Initialize sets up the shared state, an official event-match data
 * manager and a list of ten sample rooms, and Participate makes the chosen room the current one.
 * The Get...String methods build display text from a room and from userInfo, and return the
 * literal text "null" when the data they need is missing.
 */
using UnityEngine;
using System;
using XmlData;

namespace Championship
{
	public class OfficialMode : EventModeChampionshipMode
	{
		public const ChampState DEFAULT_CHAMP_STATE	= ChampState.Final;

		public OfficialMode() {}

		public RoomList CreateDummyRoomList()
		{
			// Builds ten sample rooms: only the first is in the Final state and the rest are in
			// Wait. Each room's remaining time grows by 604800 seconds per index, so index 0 gets
			// 604800 and index 9 gets 6048000.
			RoomList retList	= new RoomList(10);
			for (int idx = 0; idx < 10; ++idx)
			{
				RoomInfo newRoom	= new RoomInfo();
				newRoom.champType	= ChampMode.Official;
				newRoom.roundRemainSec	= 604800 * (idx + 1);
				retList.Add(newRoom);

				RoomSetInfo setInfo	= new RoomSetInfo();
				setInfo.roomName	= string.Format("안녕하세요{0}", idx);
				retList[idx].ApplyRoomInfo(setInfo);

				if (idx == 0)
				{
					newRoom.champState	= ChampState.Final;
					newRoom = retList[0];
				}
				else
				{
					newRoom.champState = ChampState.Wait;
				}
			}
			return retList;
		}

		public override void Initialize()
		{
			base.Initialize();

			matchMgr = new Match.DataManager(Match.GameMode.EventMatch, 
				Match.GameSubMode.EventMatch_Official);
			matchMgr.Initialize();
			roomList	= CreateDummyRoomList();
		}

		public void Participate( RoomInfo roomInfo)
		{
			// Replaces roomInfo; RoomInfo.CheckRoomState reads this property through the
			// championship manager's officialMode to tell the joined room from the others.
			this.roomInfo	= roomInfo;
		}
		public string GetLineupConditionString()
		{
			return "OVERALL 60 이하\n골든 글러브 등급 이하";
		}
		public string GetParticipateConditionString()
		{
			return "참가 조건- 모든 유저";
		}
		public string GetStringPlayerMax()
		{
			int maxP= UnityEngine.Random.Range( 16, 64 );
			return string.Format( "최대 참여 인원 : {0}명", maxP  );
		}
		public string GetStringPlayerMin()
		{
			int minP= UnityEngine.Random.Range( 16, 64 );
			return string.Format( "최소 참여 인원 : {0}명", minP  );
		}
		public string GetJoinConditionString( RoomInfo roomInfo )
		{
			return "마이클럽 대전 (액션)\n비기너 ~ 아마추어 등급";
		}
		public string GetChampionshipStateString( RoomInfo roomInfo )
		{
			return "챔피언십 예선전 진행 중";
		}
		public string GetPlayCountString( RoomInfo roomInfo )
		{
			if( roomInfo == null || roomInfo.preliminary == null )
			{
				return "null" ;
			}

			return string.Format( "플레이 가능 횟수 {0} / {1}", roomInfo.preliminary.playCount, roomInfo.preliminary.playCountMax );
		}
		public string GetRecordString( RoomInfo roomInfo )
		{
			// The roomInfo argument is not read; the record comes from userInfo.
			if( userInfo == null || userInfo.preliminaryRecord == null )
			{
				return "null" ;
			}

			return string.Format( "{0}승 {1}무 {2}패", userInfo.preliminaryRecord.winCount, userInfo.preliminaryRecord.drawCount, userInfo.preliminaryRecord.loseCount);
		}
		public string GetPreliminaryPointString( RoomInfo roomInfo )
		{
			if( userInfo == null || userInfo.preliminaryRecord == null )
			{
				return "null" ;
			}

			return string.Format( "{0} Point", userInfo.preliminaryRecord.point);
		}
		public string GetRecruitRemainTime( RoomInfo roomInfo )
		{
			// Integer division drops the leftover seconds, so 604800 seconds shows as 10080
			// minutes.
			return string.Format( "{0} 분", roomInfo.roundRemainSec / 60);
		}
	}
}
