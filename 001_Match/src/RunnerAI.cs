/*
 * The base-running state of one batter-runner or runner: which base he started from, stands on and runs to, his
 * running state and direction, and the flags the offence logic sets (force, out, score, steal, judge wait …).
 * Running to or back to the target base moves the player's model in a straight line at his run speed, ticked
 * each frame by a small component on the model; on arrival the target becomes the current base.
 */
using System.Collections.Generic;
using Match;
using UnityEngine;

public class RunnerAI
{
	/// <summary>Run-path sections of the runner (RunPathTBL), with the start the other side sent.</summary>
	public class RunPath
	{
		public Vector3 startPos { get; private set; }		//!< where the run starts
		public int pathStartBase { get; private set; }		//!< base the path starts from
		public int currentBase { get; private set; }		//!< base the runner stood on

		/// <summary>The section of type that starts at sectionStartBase on the run from stdBase (null when none).</summary>
		public RunPathData GetPath(runPathType type, int stdBase, int sectionStartBase)
		{
			Dictionary<runPathType, Dictionary<int, List<RunPathData>>> hash = RunPathTBL.GetHashData();
			Dictionary<int, List<RunPathData>> byBase;
			List<RunPathData> list;
			if (hash == null || !hash.TryGetValue(type, out byBase) || !byBase.TryGetValue(stdBase, out list))
				return null;
			foreach (RunPathData data in list)
			{
				if (data.sectionStartBase == sectionStartBase)
					return data;
			}
			return list.Count > 0 ? list[0] : null;
		}

		public void SetStartPos(Vector3 pos, int startBase, int curBase)
		{
			startPos = pos;
			pathStartBase = startBase;
			currentBase = curBase;
		}
	}

	/// <summary>Ticks the runner's move each frame.</summary>
	public class Ticker : MonoBehaviour
	{
		public RunnerAI runner;

		void Update()
		{
			if (runner != null)
				runner.UpdateMove();
		}
	}

	public Player player { get; private set; }				//!< the runner
	public RunnerAIMotion motion { get; private set; }		//!< his running motions
	public RunPath runPath { get; private set; }			//!< his run-path sections
	public RunnerAIMove runnerMove { get; private set; }	//!< mover of his model
	public bool curvedMove { get { return runnerMove != null && runnerMove.curveMove; } }

	public BaseType startBase { get; private set; }			//!< base he stood on when the play began
	public BaseType currentBase { get; private set; }		//!< base he stands on / last touched
	public BaseType targetBase { get; private set; }		//!< base he runs to
	public BaseType reserveBase { get; private set; }		//!< base he must go on to next (a runner behind needs his)

	public runnerState currState { get; private set; }		//!< running state
	public runDirection runState { get; private set; }		//!< running direction

	public bool isOut { get; private set; }
	public bool isScore { get; private set; }
	public bool isForce { get; private set; }				//!< forced to advance
	public bool isAdvance { get; private set; }				//!< runs forward (false: back)
	public bool isBaseReach { get; private set; }			//!< reached his target base
	public bool isSteal { get; private set; }
	public bool isJudgeResultWait { get; private set; }		//!< waits for the umpire's call
	public bool isMustReturn { get; private set; }			//!< must go back (caught fly)
	public bool isCatchHold { get; private set; }			//!< holds at his base while the ball is in the air
	public bool isCompete { get; private set; }				//!< arrives with the throw (close play)

	public float stealDelay { get; set; }					//!< delay before the steal start
	public float leadEndPosition { get; private set; }		//!< lead distance off his base

	/// <summary>The attack side is played by the AI (or the other side), not by the user.</summary>
	public bool isAI
	{
		get
		{
			GameManager gm = Instance.gameMgr;
			if (gm == null || gm.attackTeam == null)
				return true;
			return !gm.attackTeam.isControl || gm.attackTeam.isAI;
		}
	}

	/// <summary>Still in play and allowed to run.</summary>
	public bool isEnableRun { get { return !isOut && !isScore && currState != runnerState.moveDugout; } }

	/// <summary>Forced runner not yet at his base: catching the ball on that base puts him out.</summary>
	public bool isBaseCatchOutState { get { return isForce && isAdvance && !isBaseReach && !isOut && !isScore; } }

	/// <summary>Time left until he reaches his target base (0 when not moving).</summary>
	public float moveRemainTime
	{
		get
		{
			if (runnerMove == null || runnerMove.moveEnd)
				return 0f;
			return Mathf.Max(0f, runnerMove.GetRemainTime(-1f));
		}
	}

	public void Initialize(Player p)
	{
		player = p;
		runPath = new RunPath();
		motion = new RunnerAIMotion(Instance.gameMgr, this);

		GameObject go = (player != null && player.model != null) ? player.model.gameObject : null;
		if (go != null)
		{
			runnerMove = new RunnerAIMove_Linear(go, player.model.SetPosition);
			Ticker ticker = go.GetComponent<Ticker>();
			if (ticker == null)
				ticker = go.AddComponent<Ticker>();
			ticker.runner = this;
		}
		if (runnerMove != null)
			runnerMove.moveEnd = true;

		BaseType onBase = BaseType.None;
		if (player != null && player.playerRole >= E_PLAYER_POSITION.ePP_RUNNER_1B && player.playerRole <= E_PLAYER_POSITION.ePP_RUNNER_3B)
			onBase = (BaseType)((int)BaseType.Base_1 + (player.playerRole - E_PLAYER_POSITION.ePP_RUNNER_1B));
		startBase = currentBase = targetBase = reserveBase = onBase;
		runState = onBase == BaseType.None ? runDirection.OnBatterBox : (runDirection)((int)runDirection.OnBase1B + (onBase - BaseType.Base_1));
		currState = runnerState.none;
		isOut = isScore = isForce = isAdvance = isBaseReach = isSteal = false;
		isJudgeResultWait = isMustReturn = isCatchHold = isCompete = false;
		stealDelay = 0f;
		leadEndPosition = 0f;
	}

	#region state
	/// <summary>Sets the running state; moving states (run, back, steal, tag-up) start the run to the target base. bApply false only records it.</summary>
	public void SetRunnerState(runnerState state, bool bApply = true)
	{
		currState = state;
		isSteal = state == runnerState.steal || (isSteal && state == runnerState.run);
		if (state == runnerState.wait || state == runnerState.none)
			isCompete = false;

		switch (state)
		{
			case runnerState.run:
			case runnerState.steal:
			case runnerState.tagup:
			case runnerState.returnbase:
			case runnerState.halfway_return:
			case runnerState.stealcancel_return:
				StartMove();
				break;
			case runnerState.movestop:
			case runnerState.hold:
			case runnerState.moveDugout:
				SetStopMove();
				break;
		}
	}

	public void SetRunDirection(runDirection dir) { runState = dir; }

	/// <summary>Sets the base he runs to; advance: forward. A new target clears the reach.</summary>
	public void SetTargetBase(BaseType target, bool advance = true)
	{
		if (target != targetBase)
			isBaseReach = false;
		targetBase = target;
		isAdvance = advance;
		if (runnerMove != null && !runnerMove.moveEnd)
			StartMove();
	}

	public void SetCurrentBase(BaseType b) { currentBase = b; }
	public void SetNextBase(BaseType b) { reserveBase = b; }
	public void SetForce(bool force) { isForce = force; }
	public void SetScore(bool score) { isScore = score; }
	public void SetOut(bool outed)
	{
		isOut = outed;
		if (outed) SetStopMove();
	}
	public void SetBaseReach(bool reach) { isBaseReach = reach; }
	public void SetJudgeResultWait(bool wait) { isJudgeResultWait = wait; }
	public void SetMustReturn(bool mustReturn) { isMustReturn = mustReturn; }
	public void SetCatchHold(bool hold) { isCatchHold = hold; }
	public void SetStealDelay(float delay) { stealDelay = delay; }
	public void SetCompete() { isCompete = true; }

	/// <summary>Leads off his base by leadDistance toward the next base.</summary>
	public void SetLeadPosition(float leadDistance)
	{
		leadEndPosition = leadDistance;
		if (player == null || player.model == null || currentBase < BaseType.Base_1 || currentBase > BaseType.Base_3)
			return;
		Vector3 from = MatchUtility.GetBasePos(currentBase);
		Vector3 to = MatchUtility.GetBasePos(currentBase + 1);
		Vector3 dir = to - from;
		dir.y = 0f;
		if (dir.sqrMagnitude <= 0f)
			return;
		player.model.SetPosition(from + dir.normalized * leadDistance, true, false);
	}
	#endregion

	#region move
	/// <summary>Stops where he is.</summary>
	public void SetStopMove()
	{
		if (runnerMove == null)
			return;
		RunnerAIMove_Linear linear = runnerMove as RunnerAIMove_Linear;
		if (linear != null)
			linear.StopMove();
		else
			if (runnerMove != null)
			runnerMove.moveEnd = true;
	}

	private void StartMove()
	{
		RunnerAIMove_Linear linear = runnerMove as RunnerAIMove_Linear;
		if (linear == null || player == null || player.model == null || isOut)
			return;
		if (targetBase < BaseType.Base_1 || targetBase > BaseType.Base_H)
			return;

		Vector3 from = player.model.GetPosition();
		Vector3 to = MatchUtility.GetBasePos(targetBase);
		float time = 0f;
		GameManager gm = Instance.gameMgr;
		if (gm != null && gm.runnerAIMgr != null && gm.runnerAIMgr.func != null)
			time = gm.runnerAIMgr.func.CalcExpectedRunTime(this, from, to, false, false);
		if (time <= 0f || float.IsNaN(time))
			time = Vector3.Distance(from, to) / 7f;	// about a runner's speed (m/s)
		linear.SetPath(from, to, Mathf.Max(0.01f, time));
	}

	/// <summary>Per frame: moves toward the target base; on arrival the target becomes his current base.</summary>
	private void UpdateMove()
	{
		if (runnerMove == null || runnerMove.moveEnd)
			return;
		runnerMove.Update();
		if (runnerMove.moveEnd && !isOut)
		{
			currentBase = targetBase;
			isBaseReach = true;
		}
	}
	#endregion
}
