/*
 * Player state behaviour whose constructor and every override are empty. It sets no m_szHashPath
 * or hash, and because its OnStateEnter does not call base, the base shadow check never runs on
 * entry.
 */
using UnityEngine;

public class PlayerDefenderStateChangeInning : PlayerStateMachineBase
{
    public PlayerDefenderStateChangeInning()
    {
    }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
