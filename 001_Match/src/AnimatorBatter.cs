/*
 * Drives the batter sub-machine's animator states. During swing, cancel and bunt-swing states it
 * makes the player model follow the animation's root position. The constructor builds the state
 * path of every swing clip from nine strike zones, four swing results and both batting sides. It
 * passes each path to AddHash and keeps the returned hashes in ListMovePos. OnStateUpdate checks
 * the current state's full path hash against that list.
 */
using Match;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// バッター状態遷移処理クラス
/// </summary>
public class AnimatorBatter : PlayerStateMachineBase
{
    /// <summary>
    /// 影追加
    /// </summary>
    int[] shadowCheck;

	/// <summary>
	/// Holds 80 hashes: 72 swing states (9 zones × 4 results × 2 sides), plus 4 cancel states and 4
	/// bunt-swing states.
	/// </summary>
	List<int> ListMovePos = new List<int>();

	#region コンストラクタ
	// ==========================================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public AnimatorBatter()
		: base()
	{
		// ステートマシン取得用にハッシュパスを指定
		this.m_szHashPath = "ATTACKER.BATTER";
		this.m_nStateMachineHash = Animator.StringToHash(this.m_szHashPath);

		// ゾーンを取得
		for (int zone = 0; zone < 9; zone++)
		{
			for (int result = 0; result < 4; result++)
			{
				// Example: zone 0 with result 0 gives
				// NORMAL.SWING.RIGHT.StrikeZone_Top_Left.hit_normal_swing.
				ListMovePos.Add(AddHash("NORMAL.SWING.RIGHT.StrikeZone_" + GetZoneString(zone) + GetHitTypeString(result), true));
				ListMovePos.Add(AddHash("NORMAL.SWING.LEFT.StrikeZone_" + GetZoneString(zone) + GetHitTypeString(result), true));
			}
		}

        ListMovePos.Add(AddHash("NORMAL.CANCEL.cancel_normal", true));
        ListMovePos.Add(AddHash("NORMAL.CANCEL.cancel_normal_L", true));
        ListMovePos.Add(AddHash("NORMAL.CANCEL.cancel_in", true));
        ListMovePos.Add(AddHash("NORMAL.CANCEL.cancel_in_L", true));

        ListMovePos.Add(AddHash("BUNT.BUNT_SWING.HIT_SWING.swing", true));
        ListMovePos.Add(AddHash("BUNT.BUNT_SWING.HIT_SWING.swing_L", true));
        ListMovePos.Add(AddHash("BUNT.BUNT_SWING.HIT_SWING.foul", true));
        ListMovePos.Add(AddHash("BUNT.BUNT_SWING.HIT_SWING.foul_L", true));
	}

	string GetZoneString(int i)
	{
		// Zones run row by row: i / 3 picks the height and i % 3 the side. Example: zone 5 gives
		// Center_Right, while zone 4, the middle cell, gives just Center.
		int cs = i / 3;
		int sub = i % (int)3;
		string szRet = "";
		// 高さ
		switch (cs)
		{
			case 0:
				szRet = "Top";
				break;
			case 1:
				szRet = "Center";
				break;
			case 2:
				szRet = "Bottom";
				break;
		}
		// 左右
		switch (sub)
		{
			case 0:
				szRet += "_Left";
				break;
			case 1:
				szRet += (cs != 1) ? "_Center" : "";
				break;
			case 2:
				szRet += "_Right";
				break;
		}

		return szRet;
	}

	string GetHitTypeString(int i)
	{
		switch (i)
		{
			case 0:
				return ".hit_normal_swing";
			case 1:
				return ".hit_power_swing";
			case 2:
				return ".miss_swing";
			case 3:
				return ".miss_swing_out";
			default:
				// The constructor passes only 0 to 3.
				return "";
		}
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
		// Without a player, the animator's own object is moved to the root position instead.
		if (null == m_Player)
		{
			animator.gameObject.transform.position = animator.rootPosition;
			return;
		}

		// Only the registered states move the model; other states in this machine leave its
		// position alone.
		if (ListMovePos.Contains(stateInfo.fullPathHash))
		{
			m_Player.model.SetPosition(animator.rootPosition, true, false);
		}
    }
}
