/// <summary>
/// Three direction values after None: ForeHand, BackHand, Front_Ready.
/// </summary>
public enum DEFENSE_RUN_TYPE_DIR_VALUE
{
	None = 0,
	ForeHand = 1,
	BackHand = 2,
	Front_Ready = 3
}
