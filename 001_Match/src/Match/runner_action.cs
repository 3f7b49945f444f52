namespace Match
{
	//-- Desc : the offence animator's nRunnerValue parameter (value of the runner event, see RunnerAIMotion.SetRunEventAction); 0 = normal
	public enum runner_action
	{
		normal = 0,		//!< no value
	}
}
