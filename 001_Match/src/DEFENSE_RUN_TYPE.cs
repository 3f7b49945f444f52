/// <summary>
/// Speeds spaced by ten, from Slow = 10 to Step = 40.
/// </summary>
public enum DEFENSE_RUN_TYPE
{
	None = 0,
	Slow = 10,
	Normal = 20,
	Fast = 30,
	Step = 40
}
