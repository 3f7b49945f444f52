/*
 * Test behaviour for batter Animator states that measures how long each of five swing and hit
 * states lasts and logs the time when the state ends. The constructor hashes the full state paths
 * once. OnStateEnter resets the matching timer, OnStateUpdate adds each frame's Time.deltaTime to
 * it, and OnStateExit writes it to the console. A state whose full path matches none of the five
 * hashes is ignored by all three callbacks.
 */
using UnityEngine;

public class BatterTestStateMachine : StateMachineBehaviour
{
    int hit_swing_normal; //ATTACKER.BATTER.SWING.HIT_SWING.normal
    int hit_swing_power;  //ATTACKER.BATTER.SWING.HIT_SWING.power
    int bunt_swing_power; //ATTACKER.BATTER.SWING.BUNT_SWING.swing
    int hit;//ATTACKER.BATTER.HIT.HIT_HIT.hit
    int bunt_hit;//ATTACKER.BATTER.HIT.BUNT_HIT.bunt_hit


    /// <summary>
    /// The timers sum frame deltas, so they measure scaled game seconds spent in the state, not the
    /// clip's normalized time.
    /// </summary>
    float normalSwingTime, powerSwingTime, buntSwingTime, hitTime, buntHitTime;

    public BatterTestStateMachine()
    {
        // fullPathHash is built from the full path with the layer name first, so these strings
        // must match the controller's layer, sub-state machine and state names exactly, or the
        // matching timer never runs.
        hit_swing_normal = Animator.StringToHash("ATTACKER.BATTER.SWING.HIT_SWING.normal");
        hit_swing_power = Animator.StringToHash("ATTACKER.BATTER.SWING.HIT_SWING.power");
        bunt_swing_power = Animator.StringToHash("ATTACKER.BATTER.SWING.BUNT_SWING.swing");
        hit = Animator.StringToHash("ATTACKER.BATTER.HIT.HIT_HIT.hit");
        bunt_hit = Animator.StringToHash("ATTACKER.BATTER.HIT.BUNT_HIT.bunt_hit");
    }


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (hit_swing_normal == stateInfo.fullPathHash)
        {
            normalSwingTime = 0f;
        }

        if (hit_swing_power == stateInfo.fullPathHash)
        {
            powerSwingTime = 0f;
        }

        if (bunt_swing_power == stateInfo.fullPathHash)
        {
            buntSwingTime = 0f;
        }


        if (hit == stateInfo.fullPathHash)
        {
            hitTime = 0f;
        }

        if (bunt_hit == stateInfo.fullPathHash)
        {
            buntHitTime = 0f;
        }

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (hit_swing_normal == stateInfo.fullPathHash)
        {
            // Logged at error level, with the seconds summed since the matching OnStateEnter.
            UnityEngine.Debug.LogErrorFormat("normalSwingTime {0}", normalSwingTime);
        }
        if (hit_swing_power == stateInfo.fullPathHash)
        {
            UnityEngine.Debug.LogErrorFormat("powerSwingTime {0}", powerSwingTime);
        }
        if (bunt_swing_power == stateInfo.fullPathHash)
        {
            UnityEngine.Debug.LogErrorFormat("buntSwingTime {0}", buntSwingTime);
        }

        if (hit == stateInfo.fullPathHash)
        {
            UnityEngine.Debug.LogErrorFormat("hitTime {0}", hitTime);
        }

        if (bunt_hit == stateInfo.fullPathHash)
        {
            UnityEngine.Debug.LogErrorFormat("bunthitTime{0}", buntHitTime);
        }
    }

    /// <summary>
    /// This and the remaining overrides are empty and add nothing to the base behaviour.
    /// </summary>
    public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (hit_swing_normal == stateInfo.fullPathHash)
        {
            normalSwingTime += Time.deltaTime;
        }
        if (hit_swing_power == stateInfo.fullPathHash)
        {
            powerSwingTime += Time.deltaTime;
        }
        if (bunt_swing_power == stateInfo.fullPathHash)
        {
            buntSwingTime += Time.deltaTime;
        }
        if (hit == stateInfo.fullPathHash)
        {
            hitTime += Time.deltaTime;
        }
        if (bunt_hit == stateInfo.fullPathHash)
        {
            buntHitTime += Time.deltaTime;
        }
    }
}
