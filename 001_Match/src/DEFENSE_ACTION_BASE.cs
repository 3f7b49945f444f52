/// <summary>
/// Four base targets, then Relay and CutMan; Max = 7 is one past.
/// </summary>
public enum DEFENSE_ACTION_BASE
{
	None = 0,
	Base1 = 1,
	Base2 = 2,
	Base3 = 3,
	BaseH = 4,
	Relay = 5,
	CutMan = 6,
	Max = 7
}
