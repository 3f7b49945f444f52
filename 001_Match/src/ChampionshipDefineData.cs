/// <summary>
/// Indexes nine championship room and invite settings, 0 through 8; Max = 9 equals their count.
/// </summary>
public enum ChampionshipDefineData
{
	RoomNameCountMin = 0,
	RoomNameCountMax = 1,
	RoomPinCountMax = 2,
	RoomPinLimit = 3,
	RoomStartEnterWaitTime = 4,
	ChampionshipIntervalTimeSkip = 5,
	ChampionshipInviteAcceptTime = 6,
	ChampionshipInviteDelayTime = 7,
	ChampionshipRecruitTime = 8,
	Max = 9
}
