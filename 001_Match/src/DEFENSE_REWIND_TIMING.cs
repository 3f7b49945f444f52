/// <summary>
/// Two rewind moments after None: pitcher throw and ball hit.
/// </summary>
public enum DEFENSE_REWIND_TIMING
{
	None = 0,
	Timing_Pitcher_Throw = 1,
	Timing_Ball_Hit = 2
}
