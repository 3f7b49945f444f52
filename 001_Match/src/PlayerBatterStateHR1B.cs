/*
 * On entering the first-base part of the home run, switches the batter to runner parts and decides
 * whether the homer turns the game around. It then places the player at first, activates that
 * camera and picks one of two animation variants.
 */
using UnityEngine;

public class PlayerBatterStateHR1B : PlayerStateMachineBase
{
	public PlayerBatterStateHR1B() : base()				
	{
		m_szHashPath = "ATTACKER.EVENT.HR.1B";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		AddHash("HR_1B_NORMAL_1", true);
		AddHash("HR_1B_NORMAL_2", true);
		AddHash("HR_1B_WITH_COACH", true);
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;

		m_Player.parts.SwitchBatter2Runner();

		PlayerBatterStateHR ownerStateHR = m_Player.animator.FindStateMachine<PlayerBatterStateHR>("ATTACKER.EVENT.HR");

		if(ownerStateHR == null)return;

		int myScore = m_Player.isHomeTeam ?
		gameMgr.gameInfo.homeScore : gameMgr.gameInfo.awayScore;

		int otherScore = m_Player.isHomeTeam ?
		gameMgr.gameInfo.awayScore : gameMgr.gameInfo.homeScore;

		int nRunnerCount = gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal);

		// The batter counts as a run too. For example, trailing 2-3 with one runner on gives 2 + 2
		// = 4 > 3, so isTurnAround is set. This code only ever sets the flag to true.
		nRunnerCount += 1;

		if(myScore <= otherScore && (myScore + nRunnerCount) > otherScore)
			ownerStateHR.isTurnAround = true;

		ownerStateHR.SetPosition(1);

		gameMgr.gameCamera.ActiveCamera(CameraType.HomeRun_base1, false, null);

		int nEventDetailType = 0;

		nEventDetailType = Match.MatchUtility.CheckRandomPer100(50f) ? 1 : 2;

		m_Player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString() , nEventDetailType);
	}
}
