//-- Desc : keys of IngameDirectionInfoTBL (row id = numeric value): play time in seconds of each match direction (presentation) step
public enum IngameDirectionInfo
{
	DirectionMatchInfoTime = 0,
	DirectionStadiumInfoTime = 1,
	DirectionCasterInfoTime = 2,
	DirectionWeatherInfoTime = 3,
	DirectionPreviousInfoTime = 4,
	DirectionDefenseLineupInfoTime = 5,
	DirectionPitcherAdmissionTime = 6,
	DirectionAttackLineupInfoTime = 7,
	DirectionBatterAdmissionTime = 8,
	DirectionHomerunTime = 9,
	DirectionScoreTime = 10,
	DirectionChangeInningTime = 11,
	DirectionChangePlayerTime = 12,
	DirectionPauseTime = 13,
	DirectionGameEndTime = 14,
	DirectionGameExitTime = 15,
	Max = 16
}
