/*
 * Runner steal machine: on entering, picks a random steal variant and, for runners on second or
 * third, orients and places the model before the variant is written to the animator.
 */
using UnityEngine;
using Match;

public class PlayerRunnerStateSteal : PlayerStateMachineBase
{
 	private int[] stealCeremony;

	//
	// Constructor
	//
	public PlayerRunnerStateSteal()
	{
		m_szHashPath = "ATTACKER.EVENT.R_STEAL";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		// Base init
		stealCeremony = new int[3];

		stealCeremony[0] = Animator.StringToHash(GetHashPath("STEAL_1"));		
		stealCeremony[1] = Animator.StringToHash(GetHashPath("STEAL_2"));		
		stealCeremony[2] = Animator.StringToHash(GetHashPath("STEAL_3"));		
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;				

		int nEventDetailType = 1;

		// 0-33 gives 2, 34-66 gives 3, and 67-99 keeps the default of 1.
		int nPer = Random.Range(0, 100);

		if(nPer < 34)		{ nEventDetailType = 2; }

		else if(nPer < 67)  { nEventDetailType = 3; }

		// On 2B the model looks toward home and is placed at second; on 3B it looks toward first
		// and is placed at third; other run states are not repositioned.
		switch(m_Player.aiRunner.runState)
		{
			case runDirection.OnBase2B:

				m_Player.model.LookAt(MatchUtility.GetBasePos(BaseType.Base_H));
				m_Player.model.SetPosition(MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base2), false);
				break;
			case runDirection.OnBase3B:
				m_Player.model.LookAt(MatchUtility.GetBasePos(BaseType.Base_1));
				m_Player.model.SetPosition(MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base3), false);
				break;
		}

		m_Player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString() , nEventDetailType);		
	}
}
