/// <summary>
/// Indexes seven ball physics constants, 0 through 6; Max = 7 equals their count.
/// </summary>
public enum BallPhysicsConstantsType
{
	BallSpeedDecreasePer10ThousandSec = 0,
	BallBounce_Min_Power = 1,
	BallBounce_Max_Power = 2,
	BallFirstBounce_XAngle_Correction = 3,
	BallAfterFirstBounce_XAngle_Correction = 4,
	Bound_Curve_Steepness = 5,
	ThrowBallSpeedDecrease = 6,
	Max = 7
}
