/// <summary>
/// Single entry NeedUp at 0; Max = 1 counts it.
/// </summary>
public enum ConditionCommonDefineData
{
	NeedUp = 0,
	Max = 1
}
