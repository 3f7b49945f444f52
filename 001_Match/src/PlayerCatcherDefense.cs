/*
 * Binds the catcher defence machine's path to its hash; entering it does nothing beyond the player
 * null check.
 */
using UnityEngine;

public class PlayerCatcherDefense : PlayerStateMachineBase
{
	//
	// Constructor
	//
	public PlayerCatcherDefense()
	{
		m_szHashPath = "DEFENDER.CATCHER.C_DEFENCE";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);		
	}

	//
	// StateMachineBehaviour Override
	//	
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		
	}
}
