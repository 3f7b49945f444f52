using System;

namespace Championship
{
	//-- Desc : a room search: the page asked for and the options the rooms must have
	public class RoomSearchInfo
	{
		public Int32	startRoomIndex;		//!< 시작 방 인덱스
		public Int32	roomCount;			//!< 요청 방 개수
		public Int32	playerTypeTID;		//!< ChampionshipPlayerTypeOptionTBL
		public Int32	inningTID;			//!< ChampionshipInningOptionTBL
		public Int32	entryTID;			//!< ChampionshipEntryOptionTBL
		public Int32	costTID;			//!< ChampionshipCostOptionTBL
	}
}
