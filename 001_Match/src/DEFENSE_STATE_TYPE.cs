/// <summary>
/// Sixteen defender states numbered 1–16 after None; unlike many enums here, there is no Max or
/// count entry.
/// </summary>
public enum DEFENSE_STATE_TYPE
{
	None = 0,
	PitcherHold = 1,
	CatcherCatch = 2,
	HitCatch = 3,
	LoseBallCatch = 4,
	HustleTry = 5,
	Throw = 6,
	ThrowToRelay = 7,
	BaseCover = 8,
	ThrowCatch = 9,
	RunToBase = 10,
	Tag = 11,
	HitBallWatchDelay = 12,
	JustWatch = 13,
	Backup = 14,
	Pitcher1BCoverGiveup = 15,
	HaveBall = 16
}
