/// <summary>
/// Four camera actions after None; Max = 5 is one past BatterLink.
/// </summary>
public enum CameraActionType
{
	None = 0,
	TraceTarget = 1,
	TraceHit = 2,
	TraceHomerun = 3,
	BatterLink = 4,
	Max = 5
}
