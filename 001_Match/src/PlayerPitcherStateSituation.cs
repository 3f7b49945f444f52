/*
 * Binds the pitcher situation machine's path to its hash; it has no callbacks.
 */
using UnityEngine;

public class PlayerPitcherStateSituation : PlayerStateMachineBase
{
	//
	// Constructor
	//
	public PlayerPitcherStateSituation()
	{
		m_szHashPath = "DEFENDER.PITCHER.P_SITUATION";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);
	}	
}
