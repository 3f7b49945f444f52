namespace Unit
{
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	//-- Desc : a scroll rect that goes round: when the view reaches the last item, the first one moves behind it
	public class LoopScrollRect : ScrollRect
	{
		// raised when the user starts dragging
		public UnityEvent onDragBegin = new UnityEvent();

		public void Initialize()
		{
			velocity = Vector2.zero;
			normalizedPosition = new Vector2(0.0f, 1.0f);
		}

		//-- the view shows the last item of the content
		public bool IsLastItem()
		{
			if (null == content || content.childCount < 2)
				return true;

			return horizontal ? (0.999f <= horizontalNormalizedPosition) : (verticalNormalizedPosition <= 0.001f);
		}

		//-- moves the first item behind the last one and the view back by one item, so that the next item can come
		public void ForceUpdateNextItem()
		{
			if (null == content || content.childCount < 2)
				return;

			Transform first = content.GetChild(0);
			RectTransform rtFirst = first as RectTransform;
			first.SetAsLastSibling();

			if (null != rtFirst)
			{
				Vector2 pos = content.anchoredPosition;
				if (horizontal)
					pos.x += rtFirst.rect.width;
				else
					pos.y -= rtFirst.rect.height;
				content.anchoredPosition = pos;
			}
		}

		public override void OnBeginDrag(PointerEventData eventData)
		{
			onDragBegin.Invoke();
			base.OnBeginDrag(eventData);
		}
	}
}
