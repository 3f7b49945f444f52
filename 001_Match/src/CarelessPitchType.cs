/// <summary>
/// Three careless pitch outcomes, 0–2; Max = 3 counts them.
/// </summary>
public enum CarelessPitchType
{
	CenterPitch = 0,
	HitByPitch = 1,
	WildPitch = 2,
	Max = 3
}
