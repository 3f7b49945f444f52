using System;

namespace Championship.CustomRoomCreation
{
	//-- Desc : what ChampionshipCustomRoomCreationBoxUI edits and hands back when the room is opened
	public class SetInfo
	{
		public RoomSetInfo			roomSetInfo	= new RoomSetInfo();

		public Action				onClose;
		public Action<RoomSetInfo>	onOpenChampionship;
	}
}
