/// <summary>
/// Ordered Worst = 0 to Best = 4, so larger means better.
/// </summary>
public enum ConditionState
{
	Worst = 0,
	Bad = 1,
	Normal = 2,
	Good = 3,
	Best = 4,
	Max = 5
}
