/*
 * Catcher return-throw machine. Hashes for the throw, return and strikeout-throw states are
 * precomputed. Entering a return state launches a ball from the throwing hand, and the
 * strikeout-throw states take their position from root motion.
 */
using UnityEngine;
using System;


public class PlayerCatcherStateReturn : PlayerStateMachineBase
{
	private int[] m_nMotionThrow;
	private int[] m_nMotionThrow_Return;
	/// <summary>
	/// Strikeout-throw states, split into AC and END phases, are matched in OnStateMove.
	/// </summary>
	private int[] m_nSO_ac;
	private int[] m_nSO_end;


	//
	// Constructor
	//
	public PlayerCatcherStateReturn() : base()
	{
		m_szHashPath = "DEFENDER.CATCHER.C_RETURN";
		m_nStateMachineHash = Animator.StringToHash(m_szHashPath);

		// Seven throw hashes; the array indexes follow the listed HD_throw names in order, not the
		// numbers in those names.
		m_nMotionThrow = new int[7];
		m_nMotionThrow[0] = Animator.StringToHash(GetHashPath("HD_throw_1"));
		m_nMotionThrow[1] = Animator.StringToHash(GetHashPath("HD_throw_10"));
		m_nMotionThrow[2] = Animator.StringToHash(GetHashPath("HD_throw_11"));
		m_nMotionThrow[3] = Animator.StringToHash(GetHashPath("HD_throw_12"));
		m_nMotionThrow[4] = Animator.StringToHash(GetHashPath("HD_throw_15"));
		m_nMotionThrow[5] = Animator.StringToHash(GetHashPath("HD_throw_16"));
		m_nMotionThrow[6] = Animator.StringToHash(GetHashPath("HD_throw_17"));

		m_nMotionThrow_Return = new int[4];
		m_nMotionThrow_Return[0] = Animator.StringToHash(GetHashPath("HD_return_1"));
		m_nMotionThrow_Return[1] = Animator.StringToHash(GetHashPath("HD_return_15"));
		m_nMotionThrow_Return[2] = Animator.StringToHash(GetHashPath("HD_return_16"));
		m_nMotionThrow_Return[3] = Animator.StringToHash(GetHashPath("HD_return_17"));
		
		m_nSO_ac = new int[3];

		m_nSO_ac[0] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_1_AC"));
		m_nSO_ac[1] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_2_AC"));
		m_nSO_ac[2] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_3_AC"));

		m_nSO_end = new int[3];

		m_nSO_end[0] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_1_END"));
		m_nSO_end[1] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_2_END"));
		m_nSO_end[2] = Animator.StringToHash(GetHashPath("HD_STRIKEOUT_THROW_3_END"));
	}
		
	override public void OnStateEnter(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		if(m_Player == null)return;

		// Left-handed catchers launch from the glove object instead of throwHand.
		GameObject throwHand = m_Player.model.throwHand;

		if (m_Player.isLeftHand)
		{
			throwHand = m_Player.model.glove;
		}

		int nStateIndex = Array.IndexOf(m_nMotionThrow , stateInfo.fullPathHash);
		
		if(nStateIndex != -1)
		{
		}		

		nStateIndex = Array.IndexOf(m_nMotionThrow_Return , stateInfo.fullPathHash);

		if(nStateIndex != -1)
		{
			// The launch starts at the chosen hand's world position and heads along +Z; only the
			// four HD_return states trigger it.
			gameMgr.ballMgr.MakeDirectionalThrowBall(throwHand.transform.position ,new Vector3(0 , 0 , 1) , 20f , 1.74f);
		}
	}

	/// <summary>
	/// Only strikeout AC and END states are moved here; other states in this machine get no
	/// position update from this method.
	/// </summary>
	override public void OnStateMove(Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		int nSO_ac = Array.IndexOf(m_nSO_ac , stateInfo.fullPathHash);
		int nSO_end = Array.IndexOf(m_nSO_end , stateInfo.fullPathHash);


		if(nSO_ac != -1 || nSO_end != -1)
		{
			// Without a player, the animator's own object follows the root position, so the motion
			// still moves the object.
			if (m_Player == null)
			{
				animator.gameObject.transform.position = animator.rootPosition;
			}
			else
			{
				m_Player.model.SetPosition(animator.rootPosition);
			}
		}
	}	
}
