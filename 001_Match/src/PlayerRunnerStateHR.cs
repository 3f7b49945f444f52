/*
 * Runner home-run machine: on entering any of its three home-plate states, the runner is placed at
 * home with identity rotation.
 */
using UnityEngine;
using Match;

public class PlayerRunnerStateHR : PlayerStateMachineBase
{
 	private int[] runnerHome;

	//
	// Constructor
	//
	public PlayerRunnerStateHR()
	{
		m_szHashPath = "ATTACKER.EVENT.R_HR";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		// Base init
		runnerHome = new int[3];		
		
		// The values AddHash returns are kept so that OnStateEnter can match
		// stateInfo.fullPathHash against them.
		runnerHome[0] = AddHash("HB_NEXT_BATTER", true);
		runnerHome[1] = AddHash("HB_RUNNER_1", true);
		runnerHome[2] = AddHash("HB_RUNNER_2", true);
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;
	}
		
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(m_Player == null)return;

		ShadowUpdateChecker(stateInfo.fullPathHash);

		int homeIndex = System.Array.IndexOf(runnerHome, stateInfo.fullPathHash);
		// IndexOf returns -1 for other states, and those states are left where they are.
		if(-1 != homeIndex)
		{
			m_Player.model.SetPosition(MatchUtility.GetBasePos(BaseType.Base_H), false);

			m_Player.model.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
		}
	}
}
