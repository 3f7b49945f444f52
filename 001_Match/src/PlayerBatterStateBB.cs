/*
 * Handles the batter's BB event, which has one state for each batting side. While either state
 * moves, and again as it exits, the model is placed at the animation's root position. On leaving
 * the whole sub-machine, SetAtkSituation is called with the player's role and two zeros.
 */
using Match;
using UnityEngine;
using DG.Tweening;

public class PlayerBatterStateBB : PlayerStateMachineBase
{
	#region フィールド
	int bb_right = 0;
	int bb_left = 0;
	#endregion フィールド

	#region コンストラクタ
	// ==========================================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PlayerBatterStateBB()
		: base()
	{
		// ステートマシン取得用にハッシュパスを指定
		this.m_szHashPath = "ATTACKER.EVENT.BB";
		this.m_nStateMachineHash = Animator.StringToHash(this.m_szHashPath);

		// Both states go through AddHash without the second argument, like the admission
		// stretches.
		bb_right = AddHash("right");
		bb_left = AddHash("left");
	}
	#endregion コンストラクタ

	// ==========================================================================
	/// <summary>
	/// ステートマシン脱出時
	/// </summary>
	public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
	{
		if (null == m_Player)
		{
			return;
		}

		gameMgr.playerMgr.SetAtkSituation(m_Player.playerRole, 0, 0);
	}

	// ==========================================================================
	/// <summary>
	/// ステート脱出時
	/// </summary>
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (null == m_Player)
		{
			return;
		}

		// Setting the position once more on exit leaves the model at the root position where the
		// state finished.
		if (bb_right == stateInfo.fullPathHash
			|| bb_left == stateInfo.fullPathHash)
		{
			m_Player.model.SetPosition(animator.rootPosition, true, false);
			return;
		}
	}

	public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Without a player, the animator's own object follows the root position instead.
		if (null == m_Player)
		{
			animator.gameObject.transform.position = animator.rootPosition;
			return;
		}

		if (bb_right == stateInfo.fullPathHash
			|| bb_left == stateInfo.fullPathHash)
		{
			m_Player.model.SetPosition(animator.rootPosition, true, false);
			return;
		}
	}
}
