/// <summary>
/// How a fielder moves to catch a batted ball (sent over the network as a byte).
/// </summary>
public enum HIT_CATCH_MOVE_TYPE : byte
{
	None = 0,
	NO_MOVE,					//!< catches where he stands
	AT_BALL_REACH_TIME,			//!< arrives when the ball arrives
	AT_BALL_REACH_TIME_2STEP,	//!< arrives with the ball, in two steps
	FLY_ARRIVE_AND_WAIT,		//!< runs under a fly and waits
	GROUND_ARRIVE_AND_WAIT,		//!< runs in front of a grounder and waits
	FENCE_PLAY_MOVE,			//!< moves to play the ball off the fence
}
