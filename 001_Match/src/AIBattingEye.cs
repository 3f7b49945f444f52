/// <summary>
/// AI batter's reading of a pitch: what it looks like at release (first) for what it is at the plate (second).
/// </summary>
public enum AIBattingEye
{
	S4S = 0,	//!< strike read as strike
	S4B,		//!< strike read as ball
	B4S,		//!< ball read as strike
	B4B,		//!< ball read as ball
	Max
}
