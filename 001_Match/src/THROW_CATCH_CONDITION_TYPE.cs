/// <summary>
/// Condition kinds with explicit values 0 to 16, several paired as Min and Max bounds; Max is 17.
/// </summary>
public enum THROW_CATCH_CONDITION_TYPE
{
	None = 0,
	Front = 1,
	Back = 2,
	ForeHand = 3,
	BackHand = 4,
	Attribute = 5,
	MinCatchTime = 6,
	MaxCatchTime = 7,
    DefenseStatMin = 8,
    DefenseStatMax = 9,
    OnBaseCatch = 10,
    RunnerReachTimeMin = 11,
    RunnerReachTimeMax = 12,
    HeightMin = 13,
    HeightMax = 14,
    RunCatch = 15,
    Relay = 16,

    Max,
}
