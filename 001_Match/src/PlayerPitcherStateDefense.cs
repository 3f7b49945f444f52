/*
 * Pitcher defence machine that binds its path to a hash and forwards update callbacks to the base
 * class.
 */
using UnityEngine;


public class PlayerPitcherStateDefense : PlayerStateMachineBase
{	
	//
	// Constructor
	//
	public PlayerPitcherStateDefense()
	{
		m_szHashPath = "DEFENDER.PITCHER.P_DEFENCE";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
	}	
	
	//
	// StateMachineBehaviour Override
	//		
	override public void OnStateEnter(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if(m_Player == null)return;	

		base.OnStateUpdate(animator , stateInfo , layerIndex);
	}	
		
	override public void OnStateUpdate(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		// The base update runs before the null check, so it also runs when no player is attached.
		base.OnStateUpdate(animator , stateInfo , layerIndex);
		
		if(m_Player == null)return;		
	}
		
	override public void OnStateExit(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if(m_Player == null)return;		
	}
}
