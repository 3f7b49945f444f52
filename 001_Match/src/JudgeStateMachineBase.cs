/*
 * Base class for Unity Animator state behaviours attached to a judge. It holds a state-machine
 * path and its hash, a judge passed in through Initialize, and a timer. Every
 * StateMachineBehaviour callback is overridden with an empty body, so subclasses override only the
 * hooks they need.
 */
using UnityEngine;

public class JudgeStateMachineBase : StateMachineBehaviour
{
    protected string m_szHashPath { get; set; }
    protected int m_nStateMachineHash { get; set; }
    protected Match.Judge m_Judge;
    protected CustomTimer m_Timer = new CustomTimer();

    protected string GetHashPath(string szPath)
    {
        // Joins the stored path and a child state name with a dot; for example, path "A.B" and
        // name "C" give "A.B.C".
        return string.Format("{0}.{1}", m_szHashPath, szPath);
    }

    public virtual void Initialize(Match.Judge judge)
    {
        // Until this runs, m_Judge stays null for the behaviour.
        m_Judge = judge;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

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
    }
}
