/*
 * Defender behaviour under DEFENDER.DEFENSE that drives the RunWatchFront animator flag. It clears
 * the flag on entry, then sets it during updates once the flattened ballOrCatcherPos vector is
 * longer than FootStepPos's length minus 5.
 */
using UnityEngine;

public class PlayerDefenderStateRunWatchBack : PlayerStateMachineBase
{
    public PlayerDefenderStateRunWatchBack()
    {
        m_szHashPath = "DEFENDER.DEFENSE";
        m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (m_Player == null || null == m_Player.dPlayer)
            return;

        //// 戻っている途中なので、起動時はfalseにする
        m_Player.dPlayer.SetParameterBool("RunWatchFront", false);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Each update quits early without a player or its dPlayer, leaving the flag untouched.
        if (m_Player == null)
            return;

        if (null == m_Player.dPlayer)
            return;

        // 前を向く距離かどうかを判定
        Vector3 v3Round = m_Player.dPlayer.ballOrCatcherPos();

        // 高さは取得しない
        v3Round.y = 0.0f;

        // ボールかキャッチャーとの距離
        if (v3Round.magnitude > m_Player.dPlayer.FootStepPos.magnitude - 5.0f)
        {
            // Both lengths are measured from the world origin, with the height of only the first
            // vector removed. For example, if FootStepPos has length 30, the flag turns true once
            // the flattened vector passes 25; nothing here sets it back to false.
            m_Player.dPlayer.SetParameterBool("RunWatchFront", true);
        }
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
