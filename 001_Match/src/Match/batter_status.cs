namespace Match
{
	//-- Desc : the offence animator's nBatterValue parameter: the batter's pose value (RunnerAIMotion sets 1 for a cancelled swing at an outside ball)
	public enum batter_status
	{
		nor = 0,		//!< normal
	}
}
