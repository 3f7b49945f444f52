/*
 * Declares StateInfo, a plain holder for an AnimatorStateInfo, a hash and a start time. It also
 * declares a DEFENDER.DEFENSE player behaviour whose callback overrides are all empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateInfo
{
    public AnimatorStateInfo stateInfo;
    public int hash;
    public float startTime;

    public StateInfo() { }
}

public class PlayerDefenderStateTest : PlayerStateMachineBase
{
    private DefenseTestScene sceneManager;
    private StateInfo info;
    private List<StateInfo> timeInfoList = new List<StateInfo>();

    /// <summary>
    /// Sets the same DEFENSE path and hash as the other defender behaviours; because OnStateEnter
    /// does not call base, the shadow check never runs here.
    /// </summary>
    public PlayerDefenderStateTest()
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
