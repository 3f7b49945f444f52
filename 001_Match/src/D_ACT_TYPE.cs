/// <summary>
/// Eight action kinds at 1–8 after None, with no count entry.
/// </summary>
public enum D_ACT_TYPE
{
	None = 0,
	Animation = 1,
	Move = 2,
	Rotation = 3,
	RotationToBall = 4,
	StandTurn = 5,
	WalkAround = 6,
	HeadLook = 7,
	CatchWalk = 8
}
