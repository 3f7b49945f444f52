/*
 * Moves the runner model with the animation root during turn-back, tag-up and ball-dead event
 * states. The constructor registers those states with AddHash and keeps the returned hashes in the
 * turn and tagup arrays and the balldead field. OnStateUpdate checks the current state's full path
 * hash against them.
 */
using Match;
using UnityEngine;

/// <summary>
/// ランナー状態遷移処理クラス
/// </summary>
public class AnimatorRunner_EventAction : PlayerStateMachineBase
{
	#region フィールド
	// ボール走
	int[] turn;
	// タッチアップ
	int[] tagup;
    // balldead
    int balldead;
	#endregion フィールド

	#region コンストラクタ
	// ==========================================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public AnimatorRunner_EventAction()
		: base()
	{
		// ステートマシン取得用にハッシュパスを指定
		this.m_szHashPath = "ATTACKER.RUNNER.EVENT_ACTION";
		this.m_nStateMachineHash = Animator.StringToHash(this.m_szHashPath);

        //デットステート開始
        balldead = AddHash("BALL_DEAD.stop", true);


        // ボール走追加
        int i = 0;
		// turn holds the forward-to-back and back-to-forward states.
		turn = new int[10];
		turn[i++] = AddHash("TURN.foward_2_back", true);
		turn[i++] = AddHash("TURN.back_2_foward", true);

		// タッチアップ追加
		i = 0;
		// tagup holds the return and ready states, one pair for first and second base and one for
		// third.
		tagup = new int[10];
		tagup[i++] = AddHash("TAG_UP.return_1b2b", true);
		tagup[i++] = AddHash("TAG_UP.ready_1b2b", true);
		tagup[i++] = AddHash("TAG_UP.return_3b", true);
		tagup[i++] = AddHash("TAG_UP.ready_3b", true);
	}
	#endregion コンストラクタ

	// ==========================================================================
	/// <summary>
	/// ステートマシン脱出時
	/// </summary>
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	// ==========================================================================
	/// <summary>
	/// ステート開始時
	/// </summary>
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	// ==========================================================================
	/// <summary>
	/// ステートマシン時
	/// </summary>
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Without a player, the animator's own object follows the root position instead.
		if (null == m_Player)
		{
			animator.gameObject.transform.position = animator.rootPosition;
			return;
		}

		// A match moves the model to the root position. Any other state leaves the model where it
		// is.
		if (System.Array.IndexOf(turn, stateInfo.fullPathHash) != -1
			|| System.Array.IndexOf(tagup, stateInfo.fullPathHash) != -1
            || balldead == stateInfo.fullPathHash)
		{
			m_Player.model.SetPosition(animator.rootPosition, true, false);
			return;
		}
	}
}
