/*
 * Drives the home-plate finish of a home run: places the batter at home, reports the score event
 * with the runner count and picks an animation variant. With runners on, it may pull in a partner
 * (the next batter or a base runner), activate that player, place them at home and drive their
 * animation. The partner is kept so that exit can hide it and clear the attack situation.
 */
using UnityEngine;
using Match;

public class PlayerBatterStateHRHB : PlayerStateMachineBase
{
	/// <summary>
	/// The partner shown with the batter for this entry; it is reset on each enter and deactivated
	/// on exit.
	/// </summary>
	private Player situationPlayer = null;

	public PlayerBatterStateHRHB() : base()				
	{
		m_szHashPath = "ATTACKER.EVENT.HR.HB";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		AddHash("HR_HB_SOLO_NORMAL_1", true);
		AddHash("HR_HB_SOLO_NORMAL_2", true);
		AddHash("HR_HB_SOLO_NORMAL_3", true);
		AddHash("HR_HB_SOLO_TURN_AROUND_1", true);
		AddHash("HR_HB_SOLO_TURN_AROUND_2", true);

		AddHash("HR_HB_MULTI_WITH_NEXT", true);
		AddHash("HR_HB_MULTI_WITH_PREV_1", true);
		AddHash("HR_HB_MULTI_WITH_PREV_2", true);
	}

	//
	// StateMachineBehaviour Override
	//
	override public void OnStateMachineEnter(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)return;		

		PlayerBatterStateHR ownerStateHR = m_Player.animator.FindStateMachine<PlayerBatterStateHR>("ATTACKER.EVENT.HR");

		if(ownerStateHR == null)return;

		situationPlayer = null;
		
		m_Player.model.SetPosition(MatchUtility.GetBasePos(BaseType.Base_H), false);
		
		int nRunnerCount = gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal);

		gameMgr.OnDirectionHomeRunScore(nRunnerCount);		

		int nEventDetailType = 0;

		// Solo homer: turn-around gives 4 or 5, otherwise 1 or 3 at 50 percent each, since
		// Random.Range(0, 100) yields 0 to 99.
		if(nRunnerCount == 0)
		{
			if(ownerStateHR.isTurnAround)
			{
				nEventDetailType = Match.MatchUtility.CheckRandomPer100(50f) ? 4 : 5;
			}

			else
			{
				int nPer = Random.Range(0, 100);

				if(nPer < 50) { nEventDetailType = 1; }

				else		  { nEventDetailType = 3; }
			}
		}

		else
		{
			// 0-33 gives 6 (34 values in 100), 34-66 gives 7 and 67-99 gives 8 (33 values each).
			int nPer = Random.Range(0, 100);

			if(nPer < 34)	    { nEventDetailType = 6; }

			else if(nPer < 67)  { nEventDetailType = 7; }

			else				{ nEventDetailType = 8; }

			switch(nEventDetailType)
			{
				case 6 :
				{
					// The order wraps after nine slots; for example, curBattingOrder 8 gives 9,
					// which is reset to 0.
					int nAtackOrderNext = gameMgr.attackTeam.curBattingOrder + 1;

					if(8 < nAtackOrderNext)
					{ nAtackOrderNext = 0; }

					Player playerNext = gameMgr.attackTeam.batters[nAtackOrderNext];

					// An empty slot leaves the case with detail 6 and no partner.
					if(playerNext == null)break;

					// A next batter with no runner AI falls back to detail 1 with no partner.
					if(playerNext.aiRunner == null)
					{
						situationPlayer = null;

						nEventDetailType = 1;

						break;
					}

					situationPlayer = playerNext;

					SetReactPlayer();
					
					playerNext.SetActive(true);

					playerNext.animator.parameter.SetInt(
						atk_common.nEventType.ToString() , 10);

					playerNext.animator.parameter.SetInt(
						atk_common.nEventDetailType.ToString() , 1);

					playerNext.animator.parameter.SetTrigger(
						atk_common.tEvent.ToString() , true , 1);
					
				}
				break;

				case 7 :
				case 8 :
				{
					RunnerAI runnerAI = null;

					// The first runner found on 1B, then 2B, then 3B becomes the partner; if no
					// base has a runner, the detail stays 7 or 8 and no partner is set.
					if((runnerAI = gameMgr.runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_1B)) == null)
					{
						if((runnerAI = gameMgr.runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_2B)) == null)
						{
							if((runnerAI = gameMgr.runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_3B)) == null)
							{
								break;
							}
						}
					}

					if(runnerAI != null)
					{
						situationPlayer = runnerAI.player;
						SetReactPlayer();
						
						runnerAI.player.SetActive(true);

						// Detail 7 sends situation detail 2 to the runner, and detail 8 sends 3.
						gameMgr.runnerAIMgr.gameState.SetSituation(runnerAI.player.playerRole , 10, (nEventDetailType == 7)? 2 :3 , true);
					}
				}
				break;
			}
		}

		m_Player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString() , nEventDetailType);		
	}

	public override void OnStateMachineExit(Animator animator , int stateMachinePathHash)
	{
		if(m_Player == null)
			return;

		if(situationPlayer != null)
			situationPlayer.SetActive(false);

		gameMgr.playerMgr.SetAtkSituation(m_Player.playerRole , 0 , 0 , false);
	}

	/// <summary>
	/// Sets the partner's role to RUNNER_1B only while SwitchPartsRole runs, then restores it.
	/// Afterwards the partner is placed at home with identity rotation.
	/// </summary>
	private void SetReactPlayer()
	{
		if(situationPlayer == null)return;
		if(situationPlayer != null && situationPlayer.model == null)return;

		situationPlayer.model.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);

		E_PLAYER_POSITION ePlayerPosition = situationPlayer.playerRole;

		situationPlayer.playerRole = E_PLAYER_POSITION.ePP_RUNNER_1B;

		situationPlayer.parts.SwitchPartsRole();

		situationPlayer.playerRole = ePlayerPosition;		

		Vector3 position = MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.BaseH);

		situationPlayer.model.SetPosition(position, false);
	}
}
