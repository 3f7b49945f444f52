/*
 * Entering the second-base part of the home run moves the batter to second through the parent HR
 * machine, activates that camera and picks an animation variant.
 */
using UnityEngine;


public class PlayerBatterStateHR2B : PlayerStateMachineBase
{
	public PlayerBatterStateHR2B() : base()				
	{
		m_szHashPath = "ATTACKER.EVENT.HR.2B";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		AddHash("HR_2B_NORMAL_1", true);
		AddHash("HR_2B_NORMAL_2", true);
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		

		PlayerBatterStateHR ownerStateHR = m_Player.animator.FindStateMachine<PlayerBatterStateHR>("ATTACKER.EVENT.HR");

		if(ownerStateHR == null)return;

		ownerStateHR.SetPosition(2);

		gameMgr.gameCamera.ActiveCamera(CameraType.HomeRun_base2, false, null);

		// Detail is 1 when CheckRandomPer100(50f) is true and 2 otherwise; the value is written to
		// the batter's animator.
		int nEventDetailType = Match.MatchUtility.CheckRandomPer100(50f) ? 1 : 2;

		m_Player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString() , nEventDetailType);
	}
}
