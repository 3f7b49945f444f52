/*
 * Resets the catcher only when the entered path hash equals this wait machine's own hash.
 */
using UnityEngine;


public class PlayerCatcherStateWait : PlayerStateMachineBase
{
	//
	// Constructor
	//
	public PlayerCatcherStateWait()
	{
		m_szHashPath = "DEFENDER.CATCHER.C_WAIT";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);	
	}

	//
	// StateMachineBehaviour Override
	//		
	public override void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;

		if(m_nStateMachineHash == stateMachinePathHash)
		{			
			m_Player.Reset();
		}
	}
}
