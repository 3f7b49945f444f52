// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): ScrollSnap as the game's copy is called, moving a scroll content page by page; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	// Pages are the children of the content (the ScrollRect's content, else the first child), one view width apart (one view height when the ScrollRect scrolls only vertically).
	// Page n sits at content.anchoredPosition -n * width (+n * height). A page change raises onChangingPage, glides there, then raises onChangedPage.
	[RequireComponent(typeof(RectTransform))]
	public class ScrollSnap : MonoBehaviour, IBeginDragHandler, IEndDragHandler
	{
		[Serializable]
		public class PageEvent : UnityEvent<int> { }

		public int startPage = 0;
		public bool isDragBlocking = false;
		public Action onStart;
		public PageEvent onChangingPage = new PageEvent();
		public PageEvent onChangedPage = new PageEvent();

		int currentPage;
		bool lerp, changing;

		RectTransform Content()
		{
			ScrollRect scroll = GetComponent<ScrollRect>();
			if (scroll != null && scroll.content != null) return scroll.content;
			return transform.childCount > 0 ? transform.GetChild(0) as RectTransform : null;
		}
		bool Vertical() { ScrollRect scroll = GetComponent<ScrollRect>(); return scroll != null && scroll.vertical && !scroll.horizontal; }
		int Pages() { RectTransform c = Content(); return c == null ? 0 : c.childCount; }
		Vector2 PagePosition(int page)
		{
			Rect view = ((RectTransform)transform).rect;
			Vector2 at = Content().anchoredPosition;
			return Vertical() ? new Vector2(at.x, page * view.height) : new Vector2(-page * view.width, at.y);
		}
		int NearestPage()
		{
			Rect view = ((RectTransform)transform).rect;
			Vector2 at = Content().anchoredPosition;
			float step = Vertical() ? view.height : view.width;
			int page = step <= 0f ? currentPage : (int)Math.Round(Vertical() ? at.y / step : -at.x / step);
			return Math.Max(0, Math.Min(Pages() - 1, page));
		}

		void Start()
		{
			currentPage = Math.Max(0, Math.Min(startPage, Pages() - 1));
			if (Pages() > 0) Content().anchoredPosition = PagePosition(currentPage);
			onStart?.Invoke();
		}

		void Update()
		{
			if (!lerp) return;
			RectTransform content = Content();
			if (content == null) { Arrive(); return; }
			Vector2 target = PagePosition(currentPage), at = content.anchoredPosition;
			float k = Mathf.Clamp01(7.5f * Time.deltaTime);
			Vector2 next = at + (target - at) * k;
			if ((target - next).magnitude < 0.25f) { content.anchoredPosition = target; Arrive(); }
			else content.anchoredPosition = next;
		}

		void Arrive() { lerp = false; if (!changing) return; changing = false; onChangedPage.Invoke(currentPage); }

		public void ChangePage(int page)
		{
			int pages = Pages();
			if (pages > 0 && (page < 0 || page >= pages)) return;
			currentPage = page;
			lerp = changing = true;
			onChangingPage.Invoke(page);
		}

		public void NextScreen() { if (currentPage < Pages() - 1) ChangePage(currentPage + 1); }

		// Re-reads the pages and puts the content on the current page at once (after pages were added or the object was inactive); a pending change completes.
		public void ResetPage()
		{
			int pages = Pages();
			if (pages > 0)
			{
				currentPage = Math.Max(0, Math.Min(currentPage, pages - 1));
				Content().anchoredPosition = PagePosition(currentPage);
			}
			if (lerp) Arrive();
		}

		public void OnBeginDrag(PointerEventData eventData) { lerp = false; }

		// A drag ends on the nearest page; while drags are blocked the content goes back to the current one.
		public void OnEndDrag(PointerEventData eventData)
		{
			if (Pages() == 0) return;
			int page = isDragBlocking ? currentPage : NearestPage();
			if (page != currentPage) ChangePage(page);
			else lerp = true;
		}
	}
}
