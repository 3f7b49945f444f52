/// <summary>
/// Pairs a Max and a Min entry for each of ten pitcher attributes, with Max on even and Min on odd
/// values; for example, the FastBallPower pair sits at 16 and 17, and Max = 20 equals the entry
/// count.
/// </summary>
public enum AddPitcherData
{
	Add_NormalTensionValue_Max = 0,
	Add_NormalTensionValue_Min = 1,
	Add_ScoringPositionTensionValue_Max = 2,
	Add_ScoringPositionTensionValue_Min = 3,
	Add_NormalControlDirection_Max = 4,
	Add_NormalControlDirection_Min = 5,
	Add_ScoringPositionControlDirection_Max = 6,
	Add_ScoringPositionControlDirection_Min = 7,
	Add_PitchingBallPowerRand_Max = 8,
	Add_PitchingBallPowerRand_Min = 9,
	Add_CarelessPitch_Max = 10,
	Add_CarelessPitch_Min = 11,
	Add_HitByPitch_Max = 12,
	Add_HitByPitch_Min = 13,
	Add_Pastball_Max = 14,
	Add_Pastball_Min = 15,
	Add_FastBallPower_Max = 16,
	Add_FastBallPower_Min = 17,
	Add_BreakingBallPower_Max = 18,
	Add_BreakingBallPower_Min = 19,
	Max = 20
}
