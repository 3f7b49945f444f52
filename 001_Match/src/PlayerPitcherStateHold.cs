/*
 * Pitcher hold machine: builds hashes for three right-hand and three left-hand hold states, and
 * copies root motion into the player's position on every move.
 */
using UnityEngine;


public class PlayerPitcherStateHold : PlayerStateMachineBase
{
	private int[] m_nMotionHold;
	private int[] m_nMotionHold_L;

	//
	// Constructor
	//
	public PlayerPitcherStateHold()
	{
		m_szHashPath = "DEFENDER.PITCHER.P_HOLD";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);	
		
		m_nMotionHold = new int[3];
		m_nMotionHold_L = new int[3];		

		//R
		for (int i = 0; i < m_nMotionHold.Length; i++)
		{
			// Names are 1-based; for example, i = 0 gives P_hold_1b.
			m_nMotionHold[i] = Animator.StringToHash(GetHashPath(string.Format("P_hold_{0}b" , i + 1)));
		}

		//L
		for (int i = 0; i < m_nMotionHold_L.Length; i++)
		{
			m_nMotionHold_L[i] = Animator.StringToHash(GetHashPath(string.Format("P_L_hold_{0}b" , i + 1)));
		}
	}	

	override public void OnStateEnter(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if(m_Player == null)return;		
	}

	/// <summary>
	/// Runs for every state in the machine; without a player, the animator's own transform takes
	/// the root position instead.
	/// </summary>
	override public void OnStateMove(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if (m_Player == null)
		{
			animator.gameObject.transform.position = animator.rootPosition;
		}
		else
		{
			m_Player.model.SetPosition(animator.rootPosition);
		}
	}
		
	override public void OnStateExit(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if(m_Player == null)return;		
	}
}
