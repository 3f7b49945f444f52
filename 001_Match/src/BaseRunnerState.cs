/// <summary>
/// Occupancy is numbered 0–7 in sequence, not as bit flags; Any is -1.
/// </summary>
public enum BaseRunnerState
{
	Any = -1,
	None = 0,
	Base1B = 1,
	Base2B = 2,
	Base3B = 3,
	Base1B2B = 4,
	Base1B3B = 5,
	Base2B3B = 6,
	BaseFull = 7,
	Total = 8
}
