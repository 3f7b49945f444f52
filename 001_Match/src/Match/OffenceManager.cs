using UnityEngine;

namespace Match
{
	//-- Desc : the offence side of a play: the batter-runner and the runners on base (their RunnerAI), which base each one
	//          holds and runs to, the scene (steal, tag-up, catch) and the counts; its states (hit, catch, game) and
	//          functions do the decisions
	public class OffenceManager
	{
		private GameManager gameMgr;
		private OffenceHitState hitState;
		private OffenceCatchState catchState;
		private E_PLAYER_POSITION[] onBaseRunner = new E_PLAYER_POSITION[(int)BaseType.Max];		//!< who stands on each base
		private E_PLAYER_POSITION[] aheadBaseRunner = new E_PLAYER_POSITION[(int)BaseType.Max];		//!< who runs to each base
		private E_PLAYER_POSITION[] judgewaitScoreRunner = new E_PLAYER_POSITION[(int)runnerIndex.Total];	//!< scores waiting for the out judgement

		public bool isSimulator { get; private set; }
		public OffenceFunction func { get; private set; }
		public OffenceGameState gameState { get; private set; }

		public batter_hitstep batterHitStep { get; private set; }
		public HITBALL_CATCH_TYPE hitBallType { get; private set; }
		public bool isCatch { get; private set; }
		public bool isStealScene { get; private set; }
		public bool isTagupScene { get; private set; }
		public bool isEnableRun { get; private set; }
		public bool isReturnRunner { get; private set; }
		public int currOutCount { get { return gameMgr.gameInfo.outCount; } }

		public void Initialize(bool simulator, GameManager gm)
		{
			gameMgr = gm;
			isSimulator = simulator;
			func = new OffenceFunction(gm);
			gameState = new OffenceGameState(gm);
			hitState = new OffenceHitState(gm);
			catchState = new OffenceCatchState(gm);
			Reset();
		}

		public void Destroy()
		{
			ClearRunner();
			func = null;
			gameState = null;
			hitState = null;
			catchState = null;
		}

		//-- Desc : a new play; turnEnd : the runners stay where they stand
		public void Reset(bool turnEnd = false)
		{
			batterHitStep = batter_hitstep.wait;
			hitBallType = HITBALL_CATCH_TYPE.None;
			isCatch = false;
			isStealScene = false;
			isTagupScene = false;
			isEnableRun = false;
			isReturnRunner = false;
			for (int i = 0; i < aheadBaseRunner.Length; ++i) aheadBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			for (int i = 0; i < judgewaitScoreRunner.Length; ++i) judgewaitScoreRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			if (!turnEnd) RefreshOnBase();
		}

		//-- Desc : each frame the batter-runner and the runners move on their way
		public void OUpdate()
		{
			if (batterHitStep == batter_hitstep.total) batterHitStep = batter_hitstep.wait;
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null) runner.UpdateMove();
			}
		}

		#region runners

		public RunnerAI GetRunner(runnerIndex index)
		{
			if (index < runnerIndex.Batter || index >= runnerIndex.Total) return null;
			return GetRunner((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_BATTER + (int)index));
		}

		public RunnerAI GetRunner(int index)
		{
			return GetRunner((runnerIndex)index);
		}

		public RunnerAI GetRunner(E_PLAYER_POSITION role)
		{
			if (role < E_PLAYER_POSITION.ePP_BATTER || role > E_PLAYER_POSITION.ePP_RUNNER_3B) return null;
			if (gameMgr == null || gameMgr.playerMgr == null) return null;
			Player player = gameMgr.playerMgr.GetPlayer(role);
			return player == null ? null : player.aiRunner;
		}

		//-- Desc : batter and runners (normal), runners still in play (alive), out (dead), scored (score)
		public int GetRunnerCount(runnerCountType type)
		{
			int count = 0;
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner == null) continue;
				switch (type)
				{
					case runnerCountType.normal: ++count; break;
					case runnerCountType.alive: if (!runner.isOut && !runner.isScore) ++count; break;
					case runnerCountType.dead: if (runner.isOut) ++count; break;
					case runnerCountType.score: if (runner.isScore) ++count; break;
				}
			}
			return count;
		}

		public bool IsEmptyRunner()
		{
			for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
				if (GetRunner(i) != null) return false;
			return true;
		}

		//-- Desc : the runners on 1B/2B/3B as one state
		public BaseRunnerState GetBaseRunnerState()
		{
			bool b1 = IsOnBase(BaseType.Base_1), b2 = IsOnBase(BaseType.Base_2), b3 = IsOnBase(BaseType.Base_3);
			if (b1 && b2 && b3) return BaseRunnerState.BaseFull;
			if (b1 && b2) return BaseRunnerState.Base1B2B;
			if (b1 && b3) return BaseRunnerState.Base1B3B;
			if (b2 && b3) return BaseRunnerState.Base2B3B;
			if (b1) return BaseRunnerState.Base1B;
			if (b2) return BaseRunnerState.Base2B;
			if (b3) return BaseRunnerState.Base3B;
			return BaseRunnerState.None;
		}

		private bool IsOnBase(BaseType baseType)
		{
			RunnerAI runner = GetRunner((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_BATTER + (int)baseType));
			return runner != null && !runner.isOut && !runner.isScore;
		}

		//-- Desc : the runner standing on the base
		public E_PLAYER_POSITION GetOnBaseRunner(BaseType baseType)
		{
			if (baseType <= BaseType.None || baseType >= BaseType.Max) return E_PLAYER_POSITION.ePP_NONE;
			return onBaseRunner[(int)baseType];
		}

		public void SetOnBaseRunner(BaseType baseType, E_PLAYER_POSITION role, bool isJudgeWait)
		{
			if (baseType <= BaseType.None || baseType >= BaseType.Max) return;
			onBaseRunner[(int)baseType] = role;
			if (isJudgeWait) SetJudgewaitScoreRunner(role);
		}

		//-- Desc : the runner running to the base
		public E_PLAYER_POSITION GetRunnerAheadToBase(BaseType baseType)
		{
			if (baseType <= BaseType.None || baseType >= BaseType.Max) return E_PLAYER_POSITION.ePP_NONE;
			E_PLAYER_POSITION role = aheadBaseRunner[(int)baseType];
			if (role != E_PLAYER_POSITION.ePP_NONE) return role;
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null && !runner.isOut && runner.targetBase == baseType) return runner.player.playerRole;
			}
			return E_PLAYER_POSITION.ePP_NONE;
		}

		//-- Desc : keeps who runs to which base; clear : the runner runs to no base any more
		public void SetAheadBaseRunner(E_PLAYER_POSITION role, BaseType baseType, bool clear = false)
		{
			for (int i = 0; i < aheadBaseRunner.Length; ++i)
				if (aheadBaseRunner[i] == role) aheadBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			if (clear || baseType <= BaseType.None || baseType >= BaseType.Max) return;
			aheadBaseRunner[(int)baseType] = role;
		}

		//-- Desc : the runner whose target is the base (judge : only one waiting for the judgement)
		public RunnerAI GetRunnerByCurrentTargetBase(BaseType baseType, bool judge)
		{
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner == null || runner.isOut || runner.isScore || runner.targetBase != baseType) continue;	// a run scored runs to no base
				if (judge && !runner.isJudgeResultWait) continue;
				return runner;
			}
			return null;
		}

		//-- Desc : the runner standing on the base after the target base (he is forced on when the target is taken)
		public RunnerAI GetNextBasePlayer(BaseType targetBase)
		{
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null && !runner.isOut && runner.currentBase == targetBase) return runner;
			}
			return null;
		}

		public E_PLAYER_POSITION GetJudgewaitScoreRunner(int index)
		{
			return (0 <= index && index < judgewaitScoreRunner.Length) ? judgewaitScoreRunner[index] : E_PLAYER_POSITION.ePP_NONE;
		}

		public void SetJudgewaitScoreRunner(E_PLAYER_POSITION role)
		{
			int index = (int)role - (int)E_PLAYER_POSITION.ePP_BATTER;
			if (0 <= index && index < judgewaitScoreRunner.Length) judgewaitScoreRunner[index] = role;
		}

		public void ResetJudgewaitScoreRunner(int index)
		{
			if (0 <= index && index < judgewaitScoreRunner.Length) judgewaitScoreRunner[index] = E_PLAYER_POSITION.ePP_NONE;
		}

		//-- Desc : a runner takes the role of the base he reached (none : he leaves the field)
		public void RefreshRunnerRole(E_PLAYER_POSITION from, E_PLAYER_POSITION to, bool destroy)
		{
			if (destroy || to == E_PLAYER_POSITION.ePP_NONE)
			{
				DestroyRunner(from);
				return;
			}
			Player player = gameMgr.playerMgr.GetPlayer(from);
			if (player == null || from == to) return;
			gameMgr.playerMgr.CreateRunner(to, player.cardTID);
			if (gameMgr.playerMgr.GetPlayer(from) == player) gameMgr.playerMgr.CreateRunner(from, 0);
			RefreshOnBase();
		}

		public void ActiveRunner(E_PLAYER_POSITION role, bool active)
		{
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner == null || runner.player == null) continue;
				if (role != E_PLAYER_POSITION.TOTAL && runner.player.playerRole != role) continue;
				if (runner.player.model != null) runner.player.model.gameObject.SetActive(active);
			}
		}

		//-- Desc : the runner leaves the field (his role is free)
		public void DestroyRunner(E_PLAYER_POSITION role)
		{
			Player player = gameMgr.playerMgr == null ? null : gameMgr.playerMgr.GetPlayer(role);
			if (player != null && player.aiRunner != null) player.aiRunner.SetStopMove();
			if (player != null) gameMgr.playerMgr.CreateRunner(role, 0);
			for (int i = 0; i < onBaseRunner.Length; ++i)
				if (onBaseRunner[i] == role) onBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			SetAheadBaseRunner(role, BaseType.None, true);
		}

		public void ClearRunner()
		{
			for (E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_RUNNER_1B; role <= E_PLAYER_POSITION.ePP_RUNNER_3B; ++role)
				DestroyRunner(role);
			for (int i = 0; i < onBaseRunner.Length; ++i) onBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
		}

		private void RefreshOnBase()
		{
			for (int i = 0; i < onBaseRunner.Length; ++i) onBaseRunner[i] = E_PLAYER_POSITION.ePP_NONE;
			for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null && !runner.isOut && !runner.isScore && runner.currentBase > BaseType.None && runner.currentBase < BaseType.Max)
					onBaseRunner[(int)runner.currentBase] = runner.player.playerRole;
			}
		}

		//-- Desc : back to the contact of the hit (the hit played again): the runners on their bases, then off as the ball goes
		public void Rewind()
		{
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null) runner.Rewind();
			}
			Reset(true);
			OnHitRunnerState(gameMgr.gameInfo.isFoul, gameMgr.defenseCoreMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnHit));
		}

		#endregion

		#region running

		//-- Desc : the batter's swing goes on by steps (his animator follows them)
		public void SetBatterHitStep(batter_hitstep step, bool force)
		{
			if (!force && batterHitStep == step) return;
			batterHitStep = step;
			RunnerAI batter = GetRunner(runnerIndex.Batter);
			if (batter != null) batter.motion.OnBatterHitStepMotion(step);
		}

		//-- Desc : the runner runs to the base; reach : the motion he ends the run with (none : chosen on the way)
		public void SetBaseRun(RunnerAI runner, BaseType targetBase, runner_reach reach = runner_reach.none)
		{
			if (runner == null) return;
			runner.SetTargetBase(targetBase, true);
			runner.SetRunnerState(runnerState.run, false);
			if (runner.motion != null) runner.motion.SetReachMotion(reach);
			SetAheadBaseRunner(runner.player.playerRole, targetBase);
		}

		public void SetBaseRun(runnerIndex index, BaseType targetBase, runner_reach reach = runner_reach.none)
		{
			SetBaseRun(GetRunner(index), targetBase, reach);
		}

		public void SetBaseRun(E_PLAYER_POSITION role, BaseType targetBase, runner_reach reach = runner_reach.none)
		{
			SetBaseRun(GetRunner(role), targetBase, reach);
		}

		//-- Desc : the other side told which base the runner runs to
		public void SetBaseRun_Network(E_PLAYER_POSITION role, BaseType targetBase)
		{
			SetBaseRun(GetRunner(role), targetBase);
		}

		//-- Desc : the runner goes back to the base he left
		public void SetReturnBase(RunnerAI runner)
		{
			if (runner == null) return;
			runner.SetTargetBase(runner.startBase, false);
			runner.SetRunnerState(runnerState.returnbase, false);
			SetAheadBaseRunner(runner.player.playerRole, runner.startBase);
		}

		//-- Desc : all runners go back (true) or stop going back (false)
		public void SetReturnRunner(bool isReturn)
		{
			isReturnRunner = isReturn;
			if (!isReturn) return;
			for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null && !runner.isOut && !runner.isScore) SetReturnBase(runner);
			}
		}

		//-- Desc : the runner changes his target (advance : to targetBase, else back to returnBase)
		public void SetChangeToBase(E_PLAYER_POSITION role, bool advance, BaseType targetBase, BaseType returnBase = BaseType.None)
		{
			RunnerAI runner = GetRunner(role);
			if (runner == null) return;
			BaseType target = advance ? targetBase : (returnBase == BaseType.None ? runner.startBase : returnBase);
			if (target <= BaseType.None || target > BaseType.Base_H) return;
			runner.SetTargetBase(target, advance);
			runner.SetRunnerState(advance ? runnerState.run : runnerState.returnbase, false);
			SetAheadBaseRunner(role, target);
		}

		//-- Desc : the runner behind the given one goes back to his base (the base ahead is not free)
		public void ForceBackRun_PrevRunner(E_PLAYER_POSITION role, BaseType baseType)
		{
			E_PLAYER_POSITION prev = (E_PLAYER_POSITION)((int)role - 1);
			RunnerAI runner = GetRunner(prev);
			if (runner == null || runner.isOut || runner.targetBase != baseType) return;
			SetReturnBase(runner);
		}

		//-- Desc : running allowed for all (none) or for one runner
		public void SetEnableRun(bool enable, E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_NONE)
		{
			if (role == E_PLAYER_POSITION.ePP_NONE) isEnableRun = enable;
			for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner == null || (role != E_PLAYER_POSITION.ePP_NONE && runner.player.playerRole != role)) continue;
				if (!enable) runner.SetStopMove();
			}
		}

		//-- Desc : a throw goes to the base: the runner going there keeps running only when he beats the ball, else goes back
		public void SetEnableRun_Throw(E_PLAYER_POSITION role, BaseType targetBase)
		{
			RunnerAI runner = GetRunner(role);
			if (runner == null || runner.isOut) return;
			func.IsEnableRunAI(EnableRunCheck.on_throw, runner);
		}

		public void SetRunnerRunStep(RunnerAI runner, runner_runstep step)
		{
			if (runner == null) return;
			runner.motion.SetRunStepMotion(step);
			if (step == runner_runstep.wait) runner.SetRunnerState(runnerState.wait, false);
		}

		//-- Desc : the runners hold (true) their base while the catch is decided; index Total : all
		public void SetRunnerCatchHold(bool hold, runnerIndex index)
		{
			for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
			{
				if (index != runnerIndex.Total && i != index) continue;
				RunnerAI runner = GetRunner(i);
				if (runner != null) runner.SetCatchHold(hold);
			}
		}

		public void SetHitBalltype(HITBALL_CATCH_TYPE type) { hitBallType = type; }
		public void SetIsCatch(bool value) { isCatch = value; }
		public void SetStealScene(bool value) { isStealScene = value; }
		public void SetTagupScene(bool value) { isTagupScene = value; }

		#endregion

		#region events

		//-- Desc : the ball was hit: who is forced, the runners decide on the kind of ball, the batter runs to first on a fair ball
		public void OnHitRunnerState(bool isFoul, HITBALL_CATCH_TYPE type)
		{
			hitBallType = type;
			func.RefreshForcePlayer();
			hitState.OnHitRunnerState(isFoul, type);
			if (gameMgr.gameInfo.isHit && !isFoul && type != HITBALL_CATCH_TYPE.HomeRun)
				SetBaseRun(runnerIndex.Batter, BaseType.Base_1);
		}

		//-- Desc : a fielder caught (or missed) the ball
		public void OnCatchRunnerState(bool success, HITBALL_CATCH_TYPE type)
		{
			isCatch = success;
			catchState.OnCatchRunnerState(success, type);
		}

		//-- Desc : the batter squares to bunt (true) or pulls back; runners stay close to their base
		public void OnBunt(bool isBunt)
		{
			for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
			{
				RunnerAI runner = GetRunner(i);
				if (runner != null && !runner.isOut) runner.SetRunnerState(isBunt ? runnerState.lead : runnerState.wait, false);
			}
		}

		//-- Desc : the swing of the batter and the part of the strike zone the bat meets
		public void GetSwingMotion(bool isBunt, out batter_swing swingType, out strikezoneArea zoneArea)
		{
			swingType = batter_swing.none;
			zoneArea = strikezoneArea.mid_center;
			RunnerAI batter = GetRunner(runnerIndex.Batter);
			if (batter != null) batter.motion.GetHitSwingMotion(isBunt, out swingType, out zoneArea);
		}

		#endregion
	}
}
