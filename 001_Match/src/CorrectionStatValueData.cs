/// <summary>
/// Two variation bounds sit at 0–1, then eleven limit entries at 2–12; Max = 13 equals the total
/// entry count.
/// </summary>
public enum CorrectionStatValueData
{
	Stat_Variation_Max = 0,
	Stat_Variation_Min = 1,
	HittedFastBallSpeed_Limit = 2,
	HittedBreakingBallSpeed_Limit = 3,
	NormalPitchTension_Limit = 4,
	NormalPitchDirection_Limit = 5,
	NormalGuessRange_Limit = 6,
	PinchPitchTension_Limit = 7,
	PinchPitchDirection_Limit = 8,
	PinchGuessRange_Limit = 9,
	CareLessPitch_Limit = 10,
	HBPPitch_Limit = 11,
	PastPitch_Limit = 12,
	Max = 13
}
