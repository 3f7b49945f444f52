/*
 * Registers the strikeout event machine with its right and left sub-states; on exit, the batter's
 * attack situation is reset to zeros.
 */
using UnityEngine;

public class PlayerBatterStateSO : PlayerStateMachineBase
{
	public PlayerBatterStateSO() : base()				
	{
		m_szHashPath = "ATTACKER.EVENT.SO";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		AddHash("right", true);
		AddHash("left", true);
	}

	//
	// StateMachineBehaviour Override
	//	
	override public void OnStateMachineExit(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		

		gameMgr.playerMgr.SetAtkSituation(m_Player.playerRole , 0 , 0 , false);
	}
}
