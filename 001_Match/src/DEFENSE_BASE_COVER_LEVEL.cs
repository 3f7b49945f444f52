/// <summary>
/// Cover levels ordered None, Slow, Fast, On from 0 to 3.
/// </summary>
public enum DEFENSE_BASE_COVER_LEVEL
{
	None = 0,
	Slow = 1,
	Fast = 2,
	On = 3
}
