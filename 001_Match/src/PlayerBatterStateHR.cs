/*
 * The parent home-run event machine. Its flags and its SetPosition method are shared with the
 * per-base child machines, which find it by its path.
 */
using UnityEngine;
using Match;

public class PlayerBatterStateHR : PlayerStateMachineBase
{
	public bool useCoach;

	public bool isTurnAround;

	//
	// Constructor
	//
	public PlayerBatterStateHR()
	{
		// Setting Hash Value
		m_szHashPath = "ATTACKER.EVENT.HR";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);		
	}

	/// <summary>
	/// Resets the model to identity rotation and then places it at the given base; for example,
	/// SetPosition(2) casts 2 to DEFENSE_ACTION_BASE.
	/// </summary>
	public void SetPosition(int nBase)
	{
		if (m_Player == null)
			return;

		m_Player.model.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);

		Vector3 position = MatchUtility.GetBasePos((DEFENSE_ACTION_BASE)nBase);

		m_Player.model.SetPosition(position, false);
	}
}
