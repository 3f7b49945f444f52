/*
 * Handles the batter's admission event. It registers fifteen stretch states for each batting side.
 * When the whole state machine is left with a player attached, it calls SetAtkSituation with the
 * player's role and two zeros.
 */
using Match;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// プレイヤー状態遷移処理クラス
/// </summary>
public class PlayerBatterStateAdmission : PlayerStateMachineBase
{
	#region フィールド
	int[] stretch_right = null;
	int[] stretch_left = null;
	#endregion フィールド

	#region コンストラクタ
	// ==========================================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PlayerBatterStateAdmission()
		: base()
	{
		// ステートマシン取得用にハッシュパスを指定
		this.m_szHashPath = "ATTACKER.EVENT.ADMISSION";
		this.m_nStateMachineHash = Animator.StringToHash(this.m_szHashPath);

		// Example: index 0 registers RIGHT.STRETCH_1 and index 14 registers RIGHT.STRETCH_15.
		// These go through AddHash without the second argument that the runner and batter swing
		// behaviours pass as true.
		stretch_right = new int[15];
		for (int i = 0; i < stretch_right.Length; i++)
			stretch_right[i] = AddHash(string.Format("RIGHT.STRETCH_{0}", i + 1));

		stretch_left = new int[15];
		for (int i = 0; i < stretch_left.Length; i++)
			stretch_left[i] = AddHash(string.Format("LEFT.STRETCH_{0}", i + 1));
	}
	#endregion コンストラクタ

	// ==========================================================================
	/// <summary>
	/// ステートマシン開始時
	/// </summary>
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (null == m_Player)
		{
			return;
		}
	}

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

		// Runs once on leaving the whole ADMISSION sub-machine, not on each state inside it.
		gameMgr.playerMgr.SetAtkSituation(m_Player.playerRole, 0, 0);
	}
}
