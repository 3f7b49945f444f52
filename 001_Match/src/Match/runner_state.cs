namespace Match
{
	//-- Desc : the offence animator's nRunnerEventValue parameter at rest (the event values are runner_event; 0 = none: he just runs)
	public enum runner_state
	{
		run = 0,		//!< no event: plain running
	}
}
