/*
 * Reports a press held for pressTime seconds. Pointer down schedules OnLongPress, and pointer up
 * or leaving the object cancels it before it runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// 長押し検知クラス
/// </summary>
public class LongPressEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    [SerializeField, HideInInspector]
    UnityEvent mOnLongPress = new UnityEvent();                 //長押し時コールバック
    [SerializeField, HideInInspector]
    float mPressTime = 1.0f;                                    //ボタンが押下された時間
    private bool isHold = true;                                 //Windows用ボタン状態

    /// <summary>
    /// 長押し時コールバック
    /// </summary>
    public UnityEvent onLongPress { get { return mOnLongPress; } }
    /// <summary>
    /// ボタンが押されてから判定が入るまでの秒数
    /// </summary>
    public float pressTime { get { return mPressTime; } set { mPressTime = value; } }
    /// <summary>
    /// 長押し中の状態
    /// </summary>
    public bool isLongPress { get; private set; }


    public void OnPointerDown(PointerEventData eventData)
    {
        // isLongPress is cleared only here, so it stays true after release until the next press.
        isLongPress = false;
        // Scheduled by method name, so renaming OnLongPress breaks this without a compile error.
        Invoke("OnLongPress", mPressTime);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CancelInvoke("OnLongPress");
    }

    void OnLongPress()
    {
        isLongPress = true;

        onLongPress.Invoke();

        // Also cancels any other pending call, such as one scheduled by a second pointer down
        // before release.
        CancelInvoke("OnLongPress");

    }


}
