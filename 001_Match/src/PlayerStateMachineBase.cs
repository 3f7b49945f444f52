/*
 * Base class for player animator behaviours. It keeps a path and hash set by subclasses, a player
 * given through Initialize, a timer, a static game manager and a hash-to-name map. On state entry
 * it picks a shadow type from the player's role and asks AnimationShadowTBL, using the state's
 * registered name, whether the model's isUseShadowUpdate should be on. For that check to work,
 * subclasses must register names with AddHash and call base.OnStateEnter.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerStateMachineBase : StateMachineBehaviour
{
    protected string m_szHashPath { get; set; }
    protected int m_nStateMachineHash { get; set; }
    protected Match.Player m_Player;
    protected CustomTimer m_Timer = new CustomTimer();
    /// <summary>
    /// Static, so one game manager is shared by every player behaviour; it must be assigned before
    /// callbacks that use it, such as the pitcher's.
    /// </summary>
    public static Match.GameManager gameMgr { protected get; set; }
    /// <summary>
    /// Maps full-path hashes to the short names passed to AddHash; FindHash reads it for the shadow
    /// table lookup.
    /// </summary>
    protected Dictionary<int, string> dicState = new Dictionary<int, string>();

    protected string GetHashPath(string szPath)
    {
        return string.Format("{0}.{1}", m_szHashPath, szPath);
    }

    public virtual void Initialize(Match.Player player)
    {
        m_Player = player;
    }

    public bool IsEqualHash(string hash)
    {
        // Compares against the full path string, such as "DEFENDER.DEFENSE", not a hash; it throws
        // if m_szHashPath was never set.
        return m_szHashPath.Equals(hash);
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Subclasses that override OnStateEnter without calling base skip this check.
        ShadowUpdateChecker(stateInfo.fullPathHash);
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

    protected int AddHash(string name, bool bReg = true)
    {
        // Hashes the full path, so path "DEFENDER.DEFENSE" and name "X" hash "DEFENDER.DEFENSE.X".
        // The short name is stored only when bReg is true and the hash is new, so a duplicate
        // keeps the first name.
        int hash = Animator.StringToHash(GetHashPath(name));

        if(bReg && !dicState.ContainsKey(hash))
            dicState.Add(hash, name);
        return hash;
    }

    protected string FindHash(int stateHash)
    {
        string name;
        if(dicState.TryGetValue(stateHash, out name))
        {
            return name;
        }
        // Unregistered hashes yield string.Empty, which is then passed on to AnimationShadowTBL.
        return string.Empty;
    }

    public bool CheckShadowUpdateAnimation(AnimationShadowType type, int stateHash)
    {
        return AnimationShadowTBL.IsUseShadowUpdate(type, FindHash(stateHash));
    }

    /// <summary>
    /// 影のAnimator.Updateのチェック
    /// </summary>
    /// <param name="stateHash">現在のステートのHash</param>
    protected void ShadowUpdateChecker(int stateHash)
    {
        // Without a player this does nothing, and isUseShadowUpdate keeps its previous value.
        if(m_Player != null)
        {
            //----------------------------------
            //ポジションに応じたAnimatorの種類を決める
            AnimationShadowType nCheckType = AnimationShadowType.none;
            switch (m_Player.playerRole)
            {
                case E_PLAYER_POSITION.ePP_BATTER:
                case E_PLAYER_POSITION.ePP_RUNNER_1B:
                case E_PLAYER_POSITION.ePP_RUNNER_2B:
                case E_PLAYER_POSITION.ePP_RUNNER_3B:
                    nCheckType = AnimationShadowType.attacker;
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_H:
                case E_PLAYER_POSITION.ePP_JUDGE_1B:
                case E_PLAYER_POSITION.ePP_JUDGE_2B:
                case E_PLAYER_POSITION.ePP_JUDGE_3B:
                    nCheckType = AnimationShadowType.judge;
                    break;
                case E_PLAYER_POSITION.ePP_COACH_1B:
                case E_PLAYER_POSITION.ePP_COACH_3B:
                    nCheckType = AnimationShadowType.coach;
                    break;

                default:
                    // Every role not listed above, fielders and the pitcher included, is checked
                    // as a defender.
                    nCheckType = AnimationShadowType.defender;
                    break;
            }
            //----------------------------------

            if (nCheckType != AnimationShadowType.none)
                m_Player.model.isUseShadowUpdate = CheckShadowUpdateAnimation(nCheckType, stateHash);
            else
                m_Player.model.isUseShadowUpdate = false;
        }
    }
}
