/// <summary>
/// None is 5, not 0, so default(BallType) is PitchBall.
/// </summary>
public enum BallType
{
	PitchBall = 0,
	ThrowBall = 1,
	HitBall = 2,
	CatchBall = 3,
	DirectionThrowBall = 4,
	None = 5
}
