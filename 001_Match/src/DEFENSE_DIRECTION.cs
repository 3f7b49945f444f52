/// <summary>
/// Four single directions at 1–4, then four combined ones at 5–8.
/// </summary>
public enum DEFENSE_DIRECTION
{
	None = 0,
	Front = 1,
	Back = 2,
	ForeHand = 3,
	BackHand = 4,
	Front_ForeHand = 5,
	Front_BackHand = 6,
	Back_ForeHand = 7,
	Back_BackHand = 8
}
