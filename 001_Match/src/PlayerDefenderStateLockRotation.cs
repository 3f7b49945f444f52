/*
 * Defender behaviour under the DEFENDER.DEFENSE path whose constructor only sets that path and
 * hash. All of its overrides are empty, so OnStateMove copies neither root position nor root
 * rotation, and the base shadow check on entry does not run.
 */
using UnityEngine;

public class PlayerDefenderStateLockRotation : PlayerStateMachineBase
{
    public PlayerDefenderStateLockRotation()
    {
        m_szHashPath = "DEFENDER.DEFENSE";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
    }
}
