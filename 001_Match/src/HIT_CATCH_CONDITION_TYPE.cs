//-- Desc : condition kinds of the DHitCatchMotion_* tables (the ConditionType column); the ConditionParam beside it gives the flag (1 = required, else forbidden) or the bound
public enum HIT_CATCH_CONDITION_TYPE
{
	None = 0,
	Front = 1,
	Back = 2,
	ForeHand = 3,
	BackHand = 4,
	BallSpeedMin = 5,
	BallSpeedMax = 6,
	InFielder = 7,
	MinCatchTime = 8,		// milliseconds
	MaxCatchTime = 9,		// milliseconds
	DefenseStatMin = 10,
	DefenseStatMax = 11,
	IsFly = 12,
	IsPitcher = 13,
	BallHeightMin = 14,		// centimetres
	BallHeightMax = 15,		// centimetres
	LineDriveForeHand = 16,
	LineDriveCenter = 17,
	LineDriveBackHand = 18,

	Max,
}
