/*
 * Defender behaviour under the DEFENDER.DEFENSE path that copies only the animation's root
 * rotation onto the player's model, never its position. Its empty OnStateEnter does not call base,
 * so the shadow check is skipped.
 */
using UnityEngine;

public class PlayerDefenderStateLockMove_Rotation : PlayerStateMachineBase
{
    public PlayerDefenderStateLockMove_Rotation()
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
		// With no registered player, or a missing model or model GameObject, the root rotation is
		// dropped for this frame.
		if (m_Player == null
			|| null == m_Player.model
			|| null == m_Player.model.gameObject) {
			return;
		}
		// Only rotation is copied here; this method sets no position at all.
		m_Player.model.gameObject.transform.rotation = animator.rootRotation;
    }

    public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
    }
}
