/*
 * Decides what a base-button press does during a defensive play. It returns true when the throw
 * should go directly; otherwise it records the chosen base in ReservedBase. The decision reads the
 * setup and play flags of the core manager's hit-catch, throw, throw-catch and run-to-base
 * managers, and whether the ball holder is in its ball-holding state.
 */
using UnityEngine;
public class DUserControllManager {
    DCoreManager coreManager;

    public DEFENSE_ACTION_BASE ReservedBase;

    public DUserControllManager(DCoreManager cm)
    {
        coreManager = cm;
    }

    public void Reset()
    {
        ReservedBase = DEFENSE_ACTION_BASE.None;
    }

    public bool OnHoldButton(DEFENSE_ACTION_BASE Base)
    {
        return true;
    }

    public bool OnBaseButton(DEFENSE_ACTION_BASE Base)
    {
        bool MustDirect = false;
        if(coreManager.HIT_CATCH_MANAGER.PlayDone)
        {
            // SetupDoneは反射が終わった時点で決まるので、再チェック
            // この時点で飛びつき、中継ランナーとのどっちかが始まっていれば、WalkActionなのでDirect
            bool CheckCatch = false;
            // The catch check passes when the throw and its catch have both been set up and
            // played, or when neither has been set up.
            if((coreManager.THROW_MANAGER.SetupDone && coreManager.THROW_MANAGER.PlayDone && coreManager.THROW_CATCH_MANAGER.SetupDone && coreManager.THROW_CATCH_MANAGER.PlayDone)
               || (!coreManager.THROW_MANAGER.SetupDone && !coreManager.THROW_CATCH_MANAGER.SetupDone))
            {
                CheckCatch = true;
            }

            // SetupDoneは反射が終わった時点で決まるので、再チェック
            // この時点で走り込みが始まっていれば、WalkActionなのでDirect
            bool CheckRunToBase = false;
            // The run check passes when the run to base has been set up and played, or has not
            // been set up at all.
            if((coreManager.RUN_TO_BASE_MANAGER.SetupDone && coreManager.RUN_TO_BASE_MANAGER.PlayDone) || !coreManager.RUN_TO_BASE_MANAGER.SetupDone)
            {
                CheckRunToBase = true;
            }

            if(CheckCatch && CheckRunToBase)
            {
                MustDirect = true;
            }
        }

        // If the ball holder is already in its ball-holding state, a direct throw is forced
        // whatever the other flags say.
        if (null != coreManager.GetPlayer(coreManager.BallHavePlayer)
            && coreManager.GetPlayer(coreManager.BallHavePlayer).IsBallHaveState)
        {
            MustDirect = true;
        }

        if(MustDirect)
        {
            return true;
        }
        else if(coreManager.THROW_CATCH_MANAGER.SetupDone && !coreManager.THROW_CATCH_MANAGER.PlayDone && coreManager.THROW_CATCH_MANAGER.Base == Base)
        {
            return false;
        }
        else
        {
            ReservedBase = Base;
        }
        return false;
    }
}
