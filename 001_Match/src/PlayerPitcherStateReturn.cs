/*
 * Pitcher return machine: clears the pitcher throw flag when it exits and applies root motion
 * while its states play.
 */
using UnityEngine;


public class PlayerPitcherStateReturn : PlayerStateMachineBase
{
	//
	// Constructor
	//
	public PlayerPitcherStateReturn()
	{
		m_szHashPath = "DEFENDER.PITCHER.P_RETURN";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);	
	}	
	
	//
	// StateMachineBehaviour Override
	//	
	override public void OnStateMachineExit(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		

		// Skips exits reported for other machines; only this machine's own exit clears
		// bPitcherThrow.
		if(m_nStateMachineHash == stateMachinePathHash)
		{	
			m_Player.animator.parameter.SetBool(E_PARAMETER_DEFENDER.bPitcherThrow.ToString() , 0);
		}
	}
	
	override public void OnStateMove(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if (m_Player == null)
		{
			animator.gameObject.transform.position = animator.rootPosition;
		}
		else
		{
			// Position goes to the animator's object, but rotation goes to the model's object;
			// without a player, only position is applied.
			animator.gameObject.transform.position = animator.rootPosition;
			m_Player.model.gameObject.transform.rotation = animator.rootRotation;
		}
	}		
}
