/*
 * Turns a ScrollRect into a recycling list. The content holds a fixed pool of children, and when
 * scrolling exposes an edge, the child at the opposite end is moved across and re-bound to a new
 * data index through onItemUpdated. The content is then shifted by that item's size so the visible
 * items stay put. OnStart must run first to set the index window and hook OnScroll to
 * onValueChanged. Only single-axis scrolling recycles items.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// inifiniteスクロールビュー
/// </summary>
public class InfiniteScrollRect : ScrollRect
{
    /// <summary>
    /// アイテムイベントリスナー
    /// </summary>
    [Serializable]
    public class ItemUpdateEvent : UnityEvent<RectTransform, int>
    {
        /// <summary>
        /// The + and - operators add or remove a listener on the same event instance and return it,
        /// so "onItemUpdated += handler" keeps the existing event.
        /// </summary>
        public static ItemUpdateEvent operator +(ItemUpdateEvent iuEvent, UnityAction<RectTransform, int> action)
        {
            iuEvent.AddListener(action);
            return iuEvent;
        }

        public static ItemUpdateEvent operator -(ItemUpdateEvent iuEvent, UnityAction<RectTransform, int> action)
        {
            iuEvent.RemoveListener(action);
            return iuEvent;
        }

        /// <summary>
        /// Called with the recycled item and the data index it should now display.
        /// </summary>
        public void Action(RectTransform item, int realIndex)
        {
            Invoke(item, realIndex);
        }
    }

    public class EndScroll : UnityEvent
    {

    }

    [SerializeField, HideInInspector]
    ItemUpdateEvent mOnItemUpdated = new ItemUpdateEvent();
    EndScroll mOnEndScroll = new EndScroll();
    RectTransform mRectTransform;
    HorizontalLayoutGroup mHLayout;
    VerticalLayoutGroup mVLayout;
    GridLayoutGroup mGLayout;
    [SerializeField, HideInInspector]
    int mViewCount;
    [SerializeField, HideInInspector]
    int mTotalCount;
    /// <summary>
    /// -1 marks the spacing as not yet computed; 0 plays the same role for mContentConstraintCount.
    /// </summary>
    float mContentSpacing = -1;
    int mContentConstraintCount;
    Bounds mViewBounds;
    Vector2 mPrevPosition = Vector2.zero;
    protected float threshold;
    /// <summary>
    /// firstIndex is the data index of the first child, and lastIndex is one past the data index of
    /// the last child. Example: five children showing items 0 to 4 give firstIndex 0 and lastIndex
    /// 5.
    /// </summary>
    int firstIndex, lastIndex;
    bool mIsDrag;
    Vector2 dragOffset = Vector2.zero;

    public ItemUpdateEvent onItemUpdated
    {
        get { return mOnItemUpdated; }
        set { mOnItemUpdated = value; }
    }
    public EndScroll onEndScroll
    {
        get { return mOnEndScroll; }
        set { mOnEndScroll = value; }
    }

    protected RectTransform rectTransform
    {
        get
        {
            if (mRectTransform == null)
            {
                mRectTransform = GetComponent<RectTransform>();
            }
            return mRectTransform;
        }
    }
    public HorizontalLayoutGroup horisontalLayout
    {
        get
        {
            // Only a found component is cached, so a missing one is looked up again on every
            // access.
            if (mHLayout == null)
            {
                mHLayout = content != null ? content.GetComponent<HorizontalLayoutGroup>() : null;
            }
            return mHLayout;
        }
    }
    public VerticalLayoutGroup vertialLayout
    {
        get
        {
            if (mVLayout == null)
            {
                mVLayout = content != null ? content.GetComponent<VerticalLayoutGroup>() : null;
            }
            return mVLayout;
        }
    }
    public GridLayoutGroup gridLayout
    {
        get
        {
            if (mGLayout == null)
            {
                mGLayout = content != null ? content.GetComponent<GridLayoutGroup>() : null;
            }
            return mGLayout;
        }
    }
    protected float contentSpacing
    {
        get
        {
            // Computed once and then cached, so later changes to the layout's spacing are not
            // seen. When several layouts are present, the grid's spacing wins, and vertical wins
            // over horizontal.
            if (mContentSpacing >= 0) return mContentSpacing;
            mContentSpacing = 0;

            if (content != null)
            {
                if (horisontalLayout != null)
                {
                    mContentSpacing = horisontalLayout.spacing;
                }
                if (vertialLayout != null)
                {
                    mContentSpacing = vertialLayout.spacing;
                }
                if (gridLayout != null)
                {
                    // GetDimension picks x for horizontal and y for vertical scrolling; Abs
                    // removes the sign it puts on x.
                    mContentSpacing = Mathf.Abs(GetDimension(gridLayout.spacing));
                }
            }
            return mContentSpacing;
        }
    }
    /// <summary>
    /// ビューアイテム数
    /// </summary>
    public int viewCount
    {
        get { return mViewCount; }
        set { mViewCount = value; }
    }
    /// <summary>
    /// トータル数
    /// </summary>
    public int totalCount
    {
        get { return mTotalCount; }
        set { mTotalCount = value; }
    }
    /// <summary>
    /// 水平方向か
    /// </summary>
    public bool isHorizontal
    {
        // When both or neither axis is enabled, isHorizontal and isVertical are both false and
        // UpdateItem recycles nothing.
        get { return horizontal && !vertical; }
    }
    /// <summary>
    /// 垂直方向か
    /// </summary>
    public bool isVertical
    {
        get { return vertical && !horizontal; }
    }

    protected int contentConstraintCount
    {
        get
        {
            // Defaults to 1 and is cached after the first read. A grid's constraintCount replaces
            // it, even in Flexible mode, where only a warning is logged.
            if (mContentConstraintCount > 0) return mContentConstraintCount;
            mContentConstraintCount = 1;

            if (content != null)
            {
                if (gridLayout != null)
                {
                    if (gridLayout.constraint == GridLayoutGroup.Constraint.Flexible)
                    {
                        Debug.LogWarning("[InfiniteScroll] Flexible not supported yet");
                    }
                    mContentConstraintCount = gridLayout.constraintCount;
                }
            }
            return mContentConstraintCount;
        }
    }

    #region メインメソッド
    /// <summary>
    /// スタート
    /// </summary>
    /// <param name="initCount"></param>
    public void OnStart(int initCount, int totalCount)
    {
        // With initCount equal to the number of children, lastIndex points one past the last shown
        // item.
        this.totalCount = totalCount;
        firstIndex = 0;
        lastIndex = initCount;
        onValueChanged.AddListener(OnScroll);
    }
    /// <summary>
    /// リサイズ
    /// </summary>
    /// <param name="totalCount"></param>
    public void Resize(int totalCount)
    {
        this.totalCount = totalCount;
    }
    /// <summary>
    /// アイテム表示を更新
    /// </summary>
    public bool UpdateItem()
    {
        // Needs at least viewCount children to recycle. Returns false otherwise, and always
        // returns false outside play mode.
        if (content == null || content.childCount < viewCount) return false;
        mViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
        UpdateBounds();

        if (Application.isPlaying)
        {
            bool isUpdate = false;
            if (isHorizontal)
            {
                isUpdate = UpdateHorizontal(mViewBounds, this.m_ContentBounds);
            }
            if (isVertical)
            {
                isUpdate = UpdateVertical(mViewBounds, this.m_ContentBounds);
            }
            if (isUpdate)
            {
                // Reordered siblings are laid out at once, so the next bounds check sees their new
                // positions.
                LayoutRebuilder.ForceRebuildLayoutImmediate(content);
            }
            return isUpdate;
        }
        else
        {
            return false;
        }
    }

    bool UpdateHorizontal(Bounds viewBounds, Bounds contentBounds)
    {
        bool isUpdate = false;
        // Recycles at least one item once the view's edge passes the content's. It keeps going
        // while the content edge, moved out by the sizes added so far, still falls short, or until
        // a call returns 0 at the end of the data.
        if (viewBounds.max.x > contentBounds.max.x)
        {
            var space = NewItemAtEnd();
            var sizeToCompensate = space;
            while (space > 0 && viewBounds.max.x > contentBounds.max.x + sizeToCompensate)
            {
                space = NewItemAtEnd();
                sizeToCompensate += space;
            }
            if (sizeToCompensate > 0) isUpdate = true;
        }
        if (viewBounds.min.x < contentBounds.min.x)
        {
            var space = NewItemAtStart();
            var sizeToCompensate = space;
            while (space > 0 && viewBounds.min.x < contentBounds.min.x - sizeToCompensate)
            {
                space = NewItemAtStart();
                sizeToCompensate += space;
            }
            if (sizeToCompensate > 0) isUpdate = true;
        }
        return isUpdate;
    }
    bool UpdateVertical(Bounds viewBounds, Bounds contentBounds)
    {
        bool isUpdate = false;
        // The 1.5 factor triggers recycling before the content edge enters the view. For a view
        // rect centred on its pivot with height 400, min.y is -200, so the first item moves once
        // the content bottom rises above -300. The loop below uses the unscaled edge.
        if (viewBounds.min.y * 1.5f < contentBounds.min.y)
        {
            var space = NewItemAtEnd();
            var sizeToCompensate = space;
            while (space > 0 && viewBounds.min.y < contentBounds.min.y - sizeToCompensate)
            {
                space = NewItemAtEnd();
                sizeToCompensate += space;
            }
            if (sizeToCompensate > 0) isUpdate = true;
        }
        if (viewBounds.max.y * 1.5f > contentBounds.max.y)
        {
            var space = NewItemAtStart();
            var sizeToCompensate = space;
            while (space > 0 && viewBounds.max.y > contentBounds.max.y + sizeToCompensate)
            {
                space = NewItemAtStart();
                sizeToCompensate += space;
            }
            if (sizeToCompensate > 0) isUpdate = true;
        }
        return isUpdate;
    }
    /// <summary>
    /// 先頭にアイテムを追加
    /// </summary>
    protected float NewItemAtStart()
    {
        // No item is moved to the front once firstIndex reaches 0. A negative totalCount removes
        // this limit, as well as the end limit in NewItemAtEnd.
        if (totalCount >= 0 && firstIndex <= 0)
        {
            return 0;
        }
        float size = 0;
        for (int i = 0; i < contentConstraintCount && 0 < content.childCount && (totalCount < 0 || firstIndex > 0); i++)
        {
            firstIndex -= 1;
            lastIndex -= 1;
            // The last child is reused as the new first item and bound to the already decremented
            // firstIndex.
            var item = content.GetChild(content.childCount - 1).GetComponent<RectTransform>();
            item.SetAsFirstSibling();
            onItemUpdated.Action(item, firstIndex);
            size = Mathf.Max(GetSize(item), size);
        }

        threshold = Mathf.Max(threshold, size * 1.5f);

        // Moving a child to the front pushes the others along by one item, so the content is
        // offset by the same size. ScrollRect measures a drag from m_ContentStartPosition, so
        // shifting that too keeps an ongoing drag from jumping.
        var offset = GetVector(size);
        content.anchoredPosition += offset;
        mPrevPosition += offset;
        m_ContentStartPosition += offset;
        return size;
    }
    /// <summary>
    /// 最後尾にアイテムを追加
    /// </summary>
    protected float NewItemAtEnd()
    {
        if (totalCount >= 0 && lastIndex >= totalCount)
        {
            return 0;
        }
        float size = 0;
        for (int i = 0; i < contentConstraintCount && 0 < content.childCount && (totalCount < 0 || lastIndex < totalCount); i++)
        {
            var item = content.GetChild(0).GetComponent<RectTransform>();
            item.SetAsLastSibling();
            // Bound before the increment, so the recycled item gets the next unseen index.
            // Example: with totalCount 20, binding item 19 raises lastIndex to 20 and fires
            // onEndScroll.
            onItemUpdated.Action(item, lastIndex);

            firstIndex += 1;
            lastIndex += 1;
            if (totalCount >= 0 && lastIndex >= totalCount)
            {
                onEndScroll.Invoke();
            }
            size = Mathf.Max(GetSize(item), size);
        }

        threshold = Mathf.Max(threshold, size * 1.5f);

        var offset = GetVector(size);
        // Subtracting GetVector moves the content right when horizontal or down when vertical,
        // cancelling the shift caused by moving the first child to the end.
        content.anchoredPosition -= offset;
        mPrevPosition -= offset;
        m_ContentStartPosition -= offset;
        return size;
    }

    /// <summary>
    /// アイテムのサイズを取得
    /// </summary>
    protected float GetSize(RectTransform item)
    {
        // Step size along the scroll axis: spacing plus the grid cell size, or spacing plus the
        // item's preferred width or height when there is no grid.
        float size = contentSpacing;
        if (gridLayout != null)
        {
            if (isHorizontal)
            {
                size += gridLayout.cellSize.x;
            }
            else if (isVertical)
            {
                size += gridLayout.cellSize.y;
            }
        }
        else
        {
            if (isHorizontal)
            {
                size += LayoutUtility.GetPreferredWidth(item);
            }
            else if (isVertical)
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
        }
        return size;
    }
    protected float GetDimension(Vector2 vector)
    {
        if (isHorizontal)
        {
            return -vector.x;
        }
        else if (isVertical)
        {
            return vector.y;
        }
        return 0;
    }
    protected Vector2 GetVector(float value)
    {
        if (isHorizontal)
        {
            return new Vector2(-value, 0);
        }
        else if (isVertical)
        {
            return new Vector2(0, value);
        }
        return Vector2.zero;
    }
    #endregion
    #region オーバーライドイベント
    public void OnScroll(Vector2 pos)
    {
        UpdateItem();
    }

    protected override void SetContentAnchoredPosition(Vector2 position)
    {
        base.SetContentAnchoredPosition(position);
    }

    protected override void SetNormalizedPosition(float value, int axis)
    {
        base.SetNormalizedPosition(value, axis);
        // Also recycles after jumps made through the normalized position, such as from a
        // scrollbar.
        UpdateItem();
    }
    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        mIsDrag = true;
    }
    public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        mIsDrag = false;
        base.OnEndDrag(eventData);
    }
    protected void UpdatePrevData()
    {
        if (content == null)
        {
            mPrevPosition = Vector2.zero;
        }
        else
        {
            mPrevPosition = content.anchoredPosition;
        }
        base.UpdatePrevData();
    }
    #endregion
    public void ResetPosition()
    {
        if (null == content)
        {
            return;
        }

        // Horizontal takes priority when both axes are enabled. Only the position is reset;
        // firstIndex, lastIndex and the items' bound data stay as they are.
        if (horizontal)
        {
            content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
        }
        else
        {
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
        }
    }
}
