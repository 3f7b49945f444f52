/// <summary>
/// Base of the runner helpers (RunnerAIMotion): the runner they work on and the managers around it.
/// </summary>
public class runner_ref
{
	public runner_ref(global::Match.GameManager gm, RunnerAI run)
	{
		gameMgr = gm;
		runner = run;
	}

	public global::Match.GameManager gameMgr { get; private set; }	//!< match manager
	public RunnerAI runner { get; private set; }						//!< runner worked on

	/// <summary>Offence (runner) manager of the match.</summary>
	public global::Match.OffenceManager runnerAIMgr { get { return gameMgr != null ? gameMgr.runnerAIMgr : null; } }

	/// <summary>Player the runner is.</summary>
	public global::Match.Player target_player { get { return runner != null ? runner.player : null; } }

	/// <summary>Animator parameters of that player.</summary>
	public PlayerAnimationParameter target_param { get { return target_player != null ? target_player.parameter : null; } }
}
