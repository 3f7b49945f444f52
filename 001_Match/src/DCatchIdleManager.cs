/*
 * Watches the lead runner ahead of each defensive base for one fielder and reports when that
 * picture changes. Setup records, for each base from Base1 through BaseH, the runner that
 * coreManager.GetBaseAheadRunner returns and that runner's runState, skipping runners that are
 * out, have scored or have reached a base. Update runs Check at most once per
 * DDefine.Idle_Check_Time seconds; on any difference it re-runs Setup for a fresh snapshot and
 * returns true so the caller can refresh its idle action.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// C-1-5a-4-2-4.首方の待機管理
/// </summary>
public class DCatchIdleManager {
	private DCoreManager        coreManager                                 ;
    public DPlayer              Player                                      ;   //対象の守備選手
    public float                LastCheckTime                               ;                                                                          //最後にチェックした時間
    /// <summary>
    /// This and baseAheadRunnerState share keys: Setup adds to both for the same base, and Check
    /// reads both for any base found in baseAheadRunner.
    /// </summary>
    public Dictionary<DEFENSE_ACTION_BASE, RunnerAI> baseAheadRunner = new Dictionary<DEFENSE_ACTION_BASE, RunnerAI>();
    public Dictionary<DEFENSE_ACTION_BASE, runDirection> baseAheadRunnerState = new Dictionary<DEFENSE_ACTION_BASE, runDirection>();

    public DCatchIdleManager(DCoreManager cm)
    {
        coreManager = cm;
        Reset();
    }

    /// <summary>
    /// False until Setup receives a non-null player; while it is false, Update returns false
    /// without checking anything.
    /// </summary>
    public bool SetupDone { get; set; }

	/// <summary>
	/// Reset
	/// </summary>
	public void Reset() {
        SetupDone = false;
        Player = null;

        LastCheckTime = 0f;
        baseAheadRunner.Clear();
        baseAheadRunnerState.Clear();
    }

    /// <summary>
    /// Setup
    /// </summary>
    /// <param name="player"></param>
	public void Setup( DPlayer player ) {
        // A null player returns before Reset, so the earlier snapshot, Player and SetupDone all
        // stay as they were.
        if (player == null)
        {
            return;
        }
        Reset();
        Player = player;
        SetupDone = true;
        LastCheckTime = coreManager.CurTime;

		// 進塁しているランナーを取得する。
		for (DEFENSE_ACTION_BASE i = DEFENSE_ACTION_BASE.Base1; i <= DEFENSE_ACTION_BASE.BaseH; ++i)
        {
            // The loop steps the enum with ++ and covers every value from Base1 to BaseH
            // inclusive, so it depends on those values being consecutive.
            RunnerAI ai = coreManager.GetBaseAheadRunner(i, false);
            if (ai != null && ai.player != null && !ai.isOut && !ai.isScore && !ai.isBaseReach)
            {
                baseAheadRunner.Add(i, ai);
                baseAheadRunnerState.Add(i, ai.runState);
            }
        }
    }

    /// <summary>
    /// DCatchIdleManagerの更新チェック（IdleActionを更新する場合はtrueを返す）
    /// </summary>
    private bool Check()
    {
        for (DEFENSE_ACTION_BASE i = DEFENSE_ACTION_BASE.Base1; i <= DEFENSE_ACTION_BASE.BaseH; ++i)
        {
            RunnerAI ai = null;
            runDirection st = runDirection.None;

            if (baseAheadRunner.ContainsKey(i))        //	i番目の塁に最前のランナーが存在するかどうか
            {
                // 一度検出した進塁しているランナーがもう存在しない場合に更新が必要。
                baseAheadRunner.TryGetValue(i, out ai);
                baseAheadRunnerState.TryGetValue(i, out st);
                // For a base with a recorded runner, three cases force a refresh: no runner now, a
                // different runner object or a changed runState, or the same runner now out,
                // scored or on base.
                RunnerAI curteruAI = coreManager.GetBaseAheadRunner(i, false);
                if (curteruAI == null)
                {
                    return true;
                }
                if (ai != curteruAI || st != curteruAI.runState)
                {
                    return true;
                }
                if (curteruAI.isOut || curteruAI.isScore || curteruAI.isBaseReach)
                {
                    return true;
                }
            }
            else
            {
                // 進塁しているランナーがいなかったけど
                RunnerAI curteruAI = coreManager.GetBaseAheadRunner(i, false);
                // A base with no recorded runner forces a refresh only when an active runner has
                // appeared there; the first base that differs returns true without looking at the
                // rest.
                if (curteruAI != null && !curteruAI.isOut && !curteruAI.isScore && !curteruAI.isBaseReach)
                {
                    // 存在する場合は更新が必要。
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Update
    /// </summary>
    /// <returns>IdleActionを更新する場合はtrue</returns>
    public bool Update()
    {
        if (!SetupDone)
        {
            return false;
        }
        // The comparison is strict. With LastCheckTime 2.0 and Idle_Check_Time 0.1, CurTime 2.05
        // skips the check and 2.11 runs it. LastCheckTime moves forward whether or not Check finds
        // a change.
        if (coreManager.CurTime > LastCheckTime + DDefine.Idle_Check_Time)
        {
            if (Check())
            {
                // Setup(Player) calls Reset, which clears and rebuilds both dictionaries, so the
                // next Check compares against the current runners.
                Setup(Player);
                LastCheckTime = coreManager.CurTime;
                return true;
            }
            else
            {
                LastCheckTime = coreManager.CurTime;
            }
        }
        return false;
    }
}
