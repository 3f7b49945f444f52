/*
 * The base-running of one batter-runner or runner: which base he started from, stands on and runs to, his running state
 * and direction, and the flags the offence logic sets (force, out, score, steal, judge wait …). Running to a base, back to
 * one or halfway moves the player's model in a straight line at his run speed (OffenceManager.OUpdate ticks it); on
 * arrival the base becomes his current base, the offence checks the reach (the umpire's call, the runs) and the defence
 * hears of it, and an AI runner takes the next base when he can make it.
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

	private bool isHalfway;									//!< the move goes to the halfway point, not to a base

	private GameManager gameMgr { get { return Instance.gameMgr; } }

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
			runnerMove = new RunnerAIMove_Linear(go, player.model.SetPosition);
		if (runnerMove != null)
			runnerMove.moveEnd = true;

		BaseType onBase = BaseType.None;
		if (player != null && player.playerRole >= E_PLAYER_POSITION.ePP_RUNNER_1B && player.playerRole <= E_PLAYER_POSITION.ePP_RUNNER_3B)
			onBase = (BaseType)((int)BaseType.Base_1 + (player.playerRole - E_PLAYER_POSITION.ePP_RUNNER_1B));
		startBase = currentBase = targetBase = reserveBase = onBase;
		runState = OnBaseDirection(onBase);
		currState = runnerState.none;
		isOut = isScore = isForce = isAdvance = isBaseReach = isSteal = false;
		isJudgeResultWait = isMustReturn = isCatchHold = isCompete = isHalfway = false;
		stealDelay = 0f;
		leadEndPosition = 0f;
	}

	/// <summary>Back to the start of the play: on his base, nothing decided (a hit played again from the contact).</summary>
	public void Rewind()
	{
		SetStopMove();
		isOut = isScore = isBaseReach = isCompete = isHalfway = false;
		currentBase = targetBase = startBase;
		runState = OnBaseDirection(startBase);
		currState = runnerState.wait;
		if (player != null && player.model != null)
			player.model.SetPosition(MatchUtility.GetDefaultPosition(player.playerRole, player.isLeftHand), true);
	}

	private static runDirection OnBaseDirection(BaseType b)
	{
		return b == BaseType.None ? runDirection.OnBatterBox : (runDirection)((int)runDirection.OnBase1B + (b - BaseType.Base_1));
	}

	#region state
	/// <summary>Sets the running state: running, stealing and going back move him to his target base, halfway (on a ball in play)
	/// to the point between his bases, tag-up back to his base; waiting and stopping states stop him. bApply false only records it.</summary>
	public void SetRunnerState(runnerState state, bool bApply = true)
	{
		currState = state;
		isSteal = state == runnerState.steal || (isSteal && state == runnerState.run);
		if (state == runnerState.wait || state == runnerState.none)
			isCompete = false;

		switch (state)
		{
			case runnerState.run:
				StartMove();
				break;
			case runnerState.steal:
				if (targetBase <= startBase)
					SetTargetBase(startBase + 1, true);
				if (stealDelay <= 0f)
					StartMove();
				break;
			case runnerState.halfway:
				// on a ball in the air he goes halfway to the next base and waits for the catch; else (a throw to his base) he holds it
				if (Instance.gameMgr.gameInfo.isHit)
				{
					SetTargetBase(startBase + 1, true);
					StartMove(true);
					break;
				}
				goto case runnerState.returnbase;
			case runnerState.tagup:
			case runnerState.returnbase:
			case runnerState.halfway_return:
			case runnerState.stealcancel_return:
				if (isAdvance || targetBase > currentBase)
					SetTargetBase(currentBase, false);
				StartMove();
				break;
			case runnerState.lead:
				SetStopMove();
				Instance.gameMgr.runnerAIMgr.func.SetAILeadPosition((int)startBase);
				break;
			case runnerState.movestop:
			case runnerState.hold:
			case runnerState.moveDugout:
			case runnerState.wait:
			case runnerState.none:
				SetStopMove();
				break;
		}
	}

	public void SetRunDirection(runDirection dir) { runState = dir; }

	/// <summary>Sets the base he runs to; advance: forward. A new target clears the reach; a moving runner turns to it.</summary>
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

	/// <summary>Out (he stops and leaves the field; the force behind him is off, and a force out ending the inning takes the
	/// runs back) or safe.</summary>
	public void SetOut(bool outed)
	{
		isOut = outed;
		if (!outed || player == null)
			return;
		SetStopMove();
		OffenceManager runnerAIMgr = Instance.gameMgr.runnerAIMgr;
		runnerAIMgr.func.Verify_NotScore_OnRunnerOut(player.playerRole, isForce && Instance.gameMgr.gameInfo.outCount >= 2);
		runnerAIMgr.func.RefreshForcePlayer_InPlay(player.playerRole, true);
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
		RunnerAIMove_Linear linear = runnerMove as RunnerAIMove_Linear;
		if (linear != null)
			linear.StopMove();
		else if (runnerMove != null)
			runnerMove.moveEnd = true;
	}

	private void StartMove(bool halfway = false)
	{
		RunnerAIMove_Linear linear = runnerMove as RunnerAIMove_Linear;
		if (linear == null || player == null || player.model == null || isOut || stealDelay > 0f)
			return;
		if (targetBase < BaseType.Base_1 || targetBase > BaseType.Base_H)
			return;

		isHalfway = halfway;
		OffenceFunction func = Instance.gameMgr.runnerAIMgr.func;
		Vector3 from = player.model.GetPosition();
		Vector3 to = halfway ? func.CalcHalfwayPosition(this) : MatchUtility.GetBasePos(targetBase);
		float time = func.CalcExpectedRunTime(this, from, to, false, false);
		if (time <= 0f || float.IsNaN(time))
			time = func.CalcRunningTime(this, Vector3.Distance(from, to));
		linear.SetPath(from, to, Mathf.Max(0.01f, time));
		runState = isAdvance ? (runDirection)((int)runDirection.RunTo1B + (targetBase - BaseType.Base_1))
			: (runDirection)((int)runDirection.Return1B + (targetBase - BaseType.Base_1));
		motion.SetRunStepMotion(runner_runstep.run);
		if (isAdvance && !halfway)
			Instance.gameMgr.defenseCoreMgr.OnRunnerRun(targetBase);
	}

	/// <summary>Per frame: the steal starts after its delay; the runner moves, and reaches his base at the end of the move.</summary>
	public void UpdateMove()
	{
		if (stealDelay > 0f && currState == runnerState.steal)
		{
			stealDelay -= Time.deltaTime;
			if (stealDelay <= 0f)
			{
				stealDelay = 0f;
				StartMove();
			}
			return;
		}
		if (runnerMove == null || runnerMove.moveEnd)
			return;
		runnerMove.Update();
		if (runnerMove.moveEnd && !isOut && !isHalfway)
			OnBaseReach();
	}

	/// <summary>He touches his target base: the offence checks the reach (the umpire's call, the runs), the defence hears of
	/// it, and an AI runner on a base hit goes on to the next base when he can make it before the ball.</summary>
	private void OnBaseReach()
	{
		GameManager gm = Instance.gameMgr;
		OffenceManager runnerAIMgr = gm.runnerAIMgr;
		currentBase = targetBase;
		isBaseReach = true;
		runState = currentBase == BaseType.Base_H ? runDirection.OnBaseH : OnBaseDirection(currentBase);
		motion.SetRunStepMotion(runner_runstep.end);

		runnerAIMgr.func.IsValidBaseReach(this);
		if (gm.defenseCoreMgr != null)
			gm.defenseCoreMgr.OnRunnerArrive(currentBase, isOut, isScore);

		if (isAdvance && currState == runnerState.run && currentBase < BaseType.Base_H && !isOut
			&& runnerAIMgr.func.IsEnableUseAI(true) && runnerAIMgr.func.IsEnableOverrun_HitBallType()
			&& runnerAIMgr.func.IsEnableRun2TargetBase(player.playerRole, currentBase + 1)
			&& runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_reach_base, this))
		{
			runnerAIMgr.SetBaseRun(this, currentBase + 1);
		}
	}
	#endregion
}
