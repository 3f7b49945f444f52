/*
 * Ends a runner's run at first base, at second or third, and at home. The constructor registers
 * each end, sliding, safe and out state with AddHash and keeps every hash in its own field. Every
 * update moves the model with the animation root and places the shadow under the feet. When a
 * state is left, the runner is sent to the dugout, the player is hidden, or nothing happens,
 * depending on the group the state belongs to.
 */
using Match;
using UnityEngine;

/// <summary>
/// ランナー状態遷移処理クラス
/// </summary>
public class AnimatorRunner_RunEnd : PlayerStateMachineBase
{
	#region フィールド
	// 走塁終了
	int base1_normal;
	int base1_compete_1;
	int base1_compete_2;
	int base1_out;
	int base1_over_return_1;
	int base1_over_return_2;
	int base1_break;

	/// <summary>
	/// Second and third base share one set of states under BASE_2_3.
	/// </summary>
	int base23_normal;
	int base23_break;
	int base23_head_first;
	int base23_head_first_safe;
	int base23_head_first_out;
	int base23_leg;
	int base23_leg_safe;
	int base23_leg_out;
	int base23_over_return;

	int base4_touch;
	int base4_touch_safe;
	int base4_touch_out;
	int base4_leg;
	int base4_leg_safe;
	int base4_leg_out;
	int base4_head_first;
	int base4_head_first_safe;
	int base4_normal;
	#endregion フィールド

	#region コンストラクタ
	// ==========================================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public AnimatorRunner_RunEnd()
		: base()
	{
		// ステートマシン取得用にハッシュパスを指定
		this.m_szHashPath = "ATTACKER.RUNNER.RUN_ACTION.RUN_END";
		this.m_nStateMachineHash = Animator.StringToHash(this.m_szHashPath);

		base1_normal = AddHash("BASE_1.NORMAL.normal_1b_end", true);
		base1_compete_1 = AddHash("BASE_1.COMPETE_1.compete1_1b_return_end", true);
		base1_compete_2 = AddHash("BASE_1.COMPETE_2.compete2_1b_return_end", true);
		base1_out = AddHash("BASE_1.OUT.out_1b", true);
		base1_over_return_1 = AddHash("BASE_1.OVER_RETURN_1.over_return1_1b", true);
		base1_over_return_2 = AddHash("BASE_1.OVER_RETURN_2.over_return2_1b_end", true);
		// base1_break and base23_break name the same end clip under different parent states.
		base1_break = AddHash("BASE_1.BREAK.normal_2b3b_end", true);

		base23_normal = AddHash("BASE_2_3.NORMAL.normal_2b3b_end", true);
		base23_break = AddHash("BASE_2_3.BREAK.normal_2b3b_end", true);
		base23_head_first = AddHash("BASE_2_3.HEAD_FIRST.sliding", true);
		base23_head_first_safe = AddHash("BASE_2_3.HEAD_FIRST.safe", true);
		base23_head_first_out = AddHash("BASE_2_3.HEAD_FIRST.out", true);
		base23_leg = AddHash("BASE_2_3.LEG.sliding", true);
		base23_leg_safe = AddHash("BASE_2_3.LEG.safe", true);
		base23_leg_out = AddHash("BASE_2_3.LEG.out", true);
		base23_over_return = AddHash("BASE_2_3.OVER_RETURN.over_return_3b", true);

		base4_touch = AddHash("BASE_4.TOUCH.sliding", true);
		base4_touch_safe = AddHash("BASE_4.TOUCH.safe", true);
		base4_touch_out = AddHash("BASE_4.TOUCH.out", true);
		base4_leg = AddHash("BASE_4.LEG.sliding", true);
		base4_leg_safe = AddHash("BASE_4.LEG.safe", true);
		base4_leg_out = AddHash("BASE_4.LEG.out", true);
		base4_head_first = AddHash("BASE_4.HEAD_FIRST.sliding", true);
		base4_head_first_safe = AddHash("BASE_4.HEAD_FIRST.safe", true);
		base4_normal = AddHash("BASE_4.NORMAL.normal", true);
	}
	#endregion コンストラクタ

	// ==========================================================================
	/// <summary>
	/// ステートマシン脱出時
	/// </summary>
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Exit reactions need a player; without one, nothing happens.
		if (null == m_Player)
		{
			return;
		}

		// 進塁に成功した
		if (base1_normal == stateInfo.fullPathHash
			|| base1_compete_1 == stateInfo.fullPathHash
			|| base1_compete_2 == stateInfo.fullPathHash
			|| base1_over_return_1 == stateInfo.fullPathHash
			|| base1_over_return_2 == stateInfo.fullPathHash
			|| base1_break == stateInfo.fullPathHash

			|| base23_normal == stateInfo.fullPathHash
			|| base23_break == stateInfo.fullPathHash
			|| base23_head_first_safe == stateInfo.fullPathHash
			|| base23_leg_safe == stateInfo.fullPathHash
			|| base23_over_return == stateInfo.fullPathHash)
		{
			// These states end with the runner on base, so the runner goes to the dugout only if
			// aiRunner already marks them out; otherwise they stay.
			if (m_Player.aiRunner.isOut)
			{
				m_Player.aiRunner.SetRunnerState(runnerState.moveDugout, false);
			}
			return;
		}

		// 進塁に失敗した
		if (base4_touch_out == stateInfo.fullPathHash
			|| base4_leg_out == stateInfo.fullPathHash)
		{
			// An out at home hides the player outright instead of walking them to the dugout.
			m_Player.SetActive(false);
			return;
		}

		//　各延長処理
		if (base1_out == stateInfo.fullPathHash
			|| base23_head_first_out == stateInfo.fullPathHash
			|| base23_leg_out == stateInfo.fullPathHash
			|| base4_touch_safe == stateInfo.fullPathHash
			|| base4_leg_safe == stateInfo.fullPathHash
			|| base4_head_first_safe == stateInfo.fullPathHash
			|| base4_normal == stateInfo.fullPathHash)
		{
			// 何らかの原因でアウトにした
			m_Player.aiRunner.SetRunnerState(runnerState.moveDugout, false);
			// This group sends the runner to the dugout whether or not they are marked out,
			// including the safe states at home. Sliding states such as base4_touch and base23_leg
			// belong to no group, so leaving them does nothing.
			return;
		}
	}

	// ==========================================================================
	/// <summary>
	/// ステート開始時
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
	/// ステートマシン時
	/// </summary>
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (null == m_Player)
		{
			// Without a player, the animator's own object follows the root position instead.
			animator.gameObject.transform.position = animator.rootPosition;
			return;
		}

		// Unlike the batter behaviour, every state in this machine moves the model, with no hash
		// filter.
		m_Player.model.SetPosition(animator.rootPosition, true, false);

		// 影の位置
		if (null != m_Player.model.shadow)
		{
			// The shadow is placed after the model move, so it uses this frame's foot position,
			// raised to a fixed height of 0.1.
			Vector3 vec = m_Player.model.GetFootStepPos_YZero();
			vec.y = 0.1f;
			m_Player.model.shadow.transform.position = vec;
		}
	}

	// 独自ステート追加 ===========================================================
	/// <summary>
	/// 移動中の処理
	/// </summary>
	public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (null == m_Player)
		{
			animator.gameObject.transform.position = animator.rootPosition;
			return;
		}

		// OnStateMove is declared on the base class. It applies the same root move as
		// OnStateUpdate but leaves the shadow alone.
		m_Player.model.SetPosition(animator.rootPosition, true, false);
	}
}
