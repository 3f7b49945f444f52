/// <summary>
/// None is 0, My is 1, Other is 2; Max = 3.
/// </summary>
public enum CoachStatType
{
	None = 0,
	My = 1,
	Other = 2,
	Max = 3
}
