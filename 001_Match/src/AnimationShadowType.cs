/// <summary>
/// Shadow categories numbered 0–4; max = 5 counts them.
/// </summary>
public enum AnimationShadowType
{
	none = 0,
	attacker = 1,
	defender = 2,
	judge = 3,
	coach = 4,
	max = 5
}
