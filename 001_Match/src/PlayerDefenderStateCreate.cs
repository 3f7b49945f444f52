/*
 * Binds a player behaviour to the DEFENDER.CREATE path and hash; on state machine entry it does no
 * work, returning at once when no player is set.
 */
using UnityEngine;

public class PlayerDefenderStateCreate : PlayerStateMachineBase
{
    public PlayerDefenderStateCreate()
    {
        m_szHashPath = "DEFENDER.CREATE";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
    }

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        if (m_Player == null)
            return;
    }
}
