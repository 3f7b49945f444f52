/*
 * Entering the third-base part of the home run places the batter at third, activates that camera
 * and picks an animation variant from the parent HR machine's flags.
 */
using UnityEngine;


public class PlayerBatterStateHR3B : PlayerStateMachineBase
{
	public PlayerBatterStateHR3B() : base()				
	{
		m_szHashPath = "ATTACKER.EVENT.HR.3B";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		AddHash("HR_3B_NORMAL", true);
		AddHash("HR_3B_WITH_COACH_1", true);
		AddHash("HR_3B_WITH_COACH_2", true);
		AddHash("HR_3B_TURN_AROUND", true);		
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		

		PlayerBatterStateHR ownerStateHR = m_Player.animator.FindStateMachine<PlayerBatterStateHR>("ATTACKER.EVENT.HR");

		if(ownerStateHR == null)return;

		ownerStateHR.SetPosition(3);

		gameMgr.gameCamera.ActiveCamera(CameraType.HomeRun_base3, false, null);

		int nEventDetailType = 0;
		
		// useCoach is checked before isTurnAround. The coach case gives 2 or 3, the turn-around
		// case gives 1 or 4, each at 50 percent, and with neither flag the detail is a fixed 1.
		if(ownerStateHR.useCoach)
			nEventDetailType = Match.MatchUtility.CheckRandomPer100(50f) ? 2 : 3;
		
		else if(ownerStateHR.isTurnAround)
			nEventDetailType = Match.MatchUtility.CheckRandomPer100(50f) ? 1 : 4;
		
		else
			nEventDetailType = 1;
			
		m_Player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString() , nEventDetailType);
	}
}
