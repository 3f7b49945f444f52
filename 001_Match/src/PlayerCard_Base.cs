/*
 * Turns pointer input on a card into either a click or a long press for the held PlayerBase.
 * Pointer down schedules OnLongPress after longPressTime, shows the LongTouchUI overlay when
 * long-press listeners exist, and can play a tween. Up, exit, click and the long press itself each
 * stop the tween, cancel the pending long press and hide the overlay. A click fires onClickCard
 * only if no long press fired during that press. The card ignores all pointer input while
 * CardEvent counts no listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Unit;

public class PlayerCard_Base : UIBase, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    #region Variable

    /// <summary>
    /// Reset to false on pointer down and set to true when OnLongPress fires. The click handler
    /// reads it to skip the click.
    /// </summary>
    private bool                mLongPress;
    private UnitTweener         mTweener;

    #endregion

    public CardEvent onClickCard    = new CardEvent();
    public CardEvent onLongPress    = new CardEvent();

    public float longPressTime = 1.5f;
    private bool mPlayTweener = true;

    #region Property

    /// <summary>
    /// Only listeners added through CardEvent's own methods are counted. Inspector listeners, or
    /// ones added through a UnityEvent-typed reference, leave Count unchanged.
    /// </summary>
    private bool mInteractable { get { return 0 < onClickCard.Count || 0 < onLongPress.Count; } }

    public PlayerBase playerBase { get; protected set; }
    /// <summary>
    /// This reads through playerBase, so it needs a prior SetPlayer call.
    /// </summary>
    public PlayerData playerData { get { return playerBase.playerData; } }

    #endregion

    #region Base Method

    private void Start()
    {
        // The tweener is optional, and every use checks it for null.
        mTweener = GetComponent<UnitTweener>();
    }

    #endregion


    // カード情報
    public virtual void SetPlayer(int cardTID)
    {
        SetPlayer(PlayerFactory.BuildNewCard(cardTID));
    }

    // 本来はここで設定する
    public virtual void SetPlayer(PlayerBase pb)
    {
        playerBase = pb;
    }

    // アニメーションを再生するかどうかの設定をす
    protected void SetPlayTween(bool bPlayTween)
    {
        mPlayTweener = bPlayTween;
    }

    // カードを押した時
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!mInteractable)
        {
            return;
        }

        mLongPress = false;

        // While the overlay is already playing, no long press is scheduled and no tween plays.
        if (!LongTouchUI.instance.isPlay)
        {       
            // The invoke is found by method name, so renaming OnLongPress would stop long presses
            // without a compile error.
            Invoke("OnLongPress", longPressTime);
            if (0 < onLongPress.Count)
            {
                // The overlay size is the rect size times the accumulated parent scale, e.g. width
                // 200 under parents scaled 0.5 gives 100.
                Vector3 parentScale = GameObjectUtil.GetParentsScale(rectTransform);
                float x = rectTransform.rect.width * parentScale.x;
                float y = rectTransform.rect.height * parentScale.y;
                LongTouchUI.Active(rectTransform.position, x, y);
            }
            // ロングプレスの文字表示
            if (mPlayTweener)
            {
                if (null != mTweener)
                {
                    mTweener.PlayForward();
                }
            }
        }
    }

    // カードから指を離した時
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!mInteractable)
        {
            return;
        }

        if (null != mTweener)
        {
            mTweener.Stop();
            mTweener.SetBeginState();
        }

        CancelInvoke("OnLongPress");
        LongTouchUI.Inactive();
    }

    // タッチした場合
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!mInteractable)
        {
            return;
        }

        if (null != mTweener)
        {
            mTweener.Stop();
            mTweener.SetBeginState();
        }

        CancelInvoke("OnLongPress");
        LongTouchUI.Inactive();

        // The click arrives after the pointer up, so a press that already fired a long press does
        // not also count as a click.
        if (!mLongPress)
        {
            onClickCard.Invoke(playerBase);
        }
    }

    // タッチしている状態で範囲外に行った場合
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!mInteractable)
        {
            return;
        }

        if (null != mTweener)
        {
            mTweener.Stop();
            mTweener.SetBeginState();
        }

        CancelInvoke("OnLongPress");
        LongTouchUI.Inactive();
    }

    // 指で引き止めている状態で1.5秒後に来たイベント
    private void OnLongPress()
    {
        if (!mInteractable)
        {
            return;
        }

        if (null != mTweener)
        {
            mTweener.Stop();
            mTweener.SetBeginState();
        }

        CancelInvoke("OnLongPress");
        LongTouchUI.Inactive();

        // Set before invoking the listeners, so the click that follows when the finger lifts sees
        // it.
        mLongPress = true;
        onLongPress.Invoke(playerBase);
    }

    [System.Serializable]
    public class CardEvent
        : UnityEngine.Events.UnityEvent<PlayerBase>
    {
        public int Count { get; private set; }

        public new void RemoveListener(UnityEngine.Events.UnityAction<PlayerBase> action)
        {
            base.RemoveListener(action);
            // Count tracks calls, not distinct listeners: adding one action twice gives 2, and the
            // floor at 0 keeps extra removals from going negative.
            Count = Mathf.Max(0, Count - 1);
        }

        public new void AddListener(UnityEngine.Events.UnityAction<PlayerBase> action)
        {
            base.AddListener(action);
            Count += 1;
        }
        
        public new void RemoveAllListeners()
        {
            base.RemoveAllListeners();
            Count = 0;
        }


        public void Set(UnityEngine.Events.UnityAction<PlayerBase> action)
        {
            // Replaces every counted listener with one, leaving Count at 1.
            RemoveAllListeners();
            AddListener(action);
        }
    }
}
