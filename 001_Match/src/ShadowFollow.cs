/*
 * Each frame, while On is true and TargetTransform is set, moves the attached object under the target by copying
 * the target's x and z and holding a fixed height.
 */
using Match;
using UnityEngine;

/// <summary>
/// 影の位置をゲームオブジェクトに合わせてtransform.positionを移動させるスクリプト。
/// </summary>
public class ShadowFollow : MonoBehaviour
{
	/// <summary>
	/// 影のゲームオブジェクトのトランスフォーム。
	/// </summary>
	public Transform TargetTransform;

	/// <summary>
	/// 次のフレームのUpdateで追従するかどうかのフラグ。
	/// </summary>
    public bool On = true;

    /// <summary>
    /// 初期化
    /// </summary>
    public ShadowFollow()
    {

    }

    /// <summary>
    /// オブジェクトを破棄
    /// </summary>
    ~ShadowFollow()
    {

    }

    /// <summary>
    /// フレーム更新
    /// </summary>
    void Update()
    {
        if (On && null != TargetTransform && null != base.gameObject)
        {
            // The height is pinned to 0.005 whatever the target's height, so the object follows
            // only the target's ground position.
            base.gameObject.transform.position = new Vector3(TargetTransform.position.x, 0.005f, TargetTransform.position.z);
        }
    }

    /// <summary>
    /// フェーズ更新
    /// </summary>
    void FixedUpdate()
    {

    }
}
