/*
 * Defender behaviour under DEFENDER.DEFENSE that turns the character a quarter turn on entry, with
 * the direction chosen by handedness. Afterwards it follows the animation's root position without
 * applying rotation.
 */
using UnityEngine;

public class PlayerDefenderStateRotateForeHand : PlayerStateMachineBase
{
    public PlayerDefenderStateRotateForeHand()
    {
        m_szHashPath = "DEFENDER.DEFENSE";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Left-handed players get -90 degrees; all others, including the no-player case, get +90,
        // the opposite of the backhand behaviour.
        Vector3 dir = animator.transform.forward;
        Vector3 newDir;

        // 利き腕方向に向く
        if (m_Player != null && m_Player.isLeftHand)
            newDir = PhysicsUtil.RotateVectorToAngle(dir, -90.0f);
        else
            newDir = PhysicsUtil.RotateVectorToAngle(dir, 90.0f);    

        // The transform looks at a point along the rotated direction from its current position;
        // base OnStateEnter is not called, so the shadow check is skipped.
        animator.transform.LookAt(animator.transform.position + newDir);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // 登録されていないプレイヤーの場合（VRのみ）
        if (m_Player == null)
        {
            // Without a player the animator's own GameObject takes the root position; otherwise
            // the model's SetPosition does.
            animator.gameObject.transform.position = animator.rootPosition;
            return;
        }

        m_Player.model.SetPosition(animator.rootPosition);
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
    }
}
