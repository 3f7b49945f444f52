/*
 * Pitcher behaviour for the DEFENDER.PITCHER.P_WAIT sub-state machine that precomputes the hashes
 * of the P_wait_1 and P_wait_2 states. Its enter hooks only return early, and its OnStateEnter
 * skips the base shadow check.
 */
using UnityEngine;

public class PlayerPitcherStateWait : PlayerStateMachineBase
{
    private int[] m_nMotionWait;

    public PlayerPitcherStateWait()
    {
        m_szHashPath = "DEFENDER.PITCHER.P_WAIT";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

        m_nMotionWait = new int[2];

        m_nMotionWait[0] = Animator.StringToHash(GetHashPath("P_wait_1"));
        m_nMotionWait[1] = Animator.StringToHash(GetHashPath("P_wait_2"));
    }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        // Returns when no player is set or the entered machine is not P_WAIT; either way, nothing
        // else follows.
        if (m_Player == null || m_nStateMachineHash != stateMachinePathHash)
            return;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_Player == null)
            return;
    }
}
