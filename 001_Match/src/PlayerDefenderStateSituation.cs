/*
 * Binds a player behaviour to the DEFENDER.SITUATION path and hash; on state machine exit it does
 * no work, returning at once when no player is set.
 */
using UnityEngine;

public class PlayerDefenderStateSituation : PlayerStateMachineBase
{
    public PlayerDefenderStateSituation()
    {
        m_szHashPath = "DEFENDER.SITUATION";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
    }

    public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        if (m_Player == null)
            return;
    }
}
