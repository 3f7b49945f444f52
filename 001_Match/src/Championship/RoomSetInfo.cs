using System;

namespace Championship
{
	//-- Desc : the settings a custom room is created with (name, password and the option TIDs)
	public class RoomSetInfo
	{
		public string	roomName;			//!< 방 이름
		public Int32	password;			//!< 비밀번호 (0 : 공개방)
		public Int32	inningOptionTID;	//!< ChampionshipInningOptionTBL
		public Int32	entryOptionTID;		//!< ChampionshipEntryOptionTBL
		public Int32	costOptionTID;		//!< ChampionshipCostOptionTBL
		public Int32	playerTypeTID;		//!< ChampionshipPlayerTypeOptionTBL
	}
}
