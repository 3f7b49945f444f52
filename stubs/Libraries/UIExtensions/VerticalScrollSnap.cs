// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): ScrollSnapBase and VerticalScrollSnap, paging a ScrollRect's content screen by screen; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	// The screens are the children of the ScrollRect's content. GoToScreen raises OnSelectionPageChangedEvent when the page changes and glides the content there.
	[RequireComponent(typeof(ScrollRect))]
	public abstract class ScrollSnapBase : MonoBehaviour, IBeginDragHandler, IEndDragHandler
	{
		[Serializable]
		public class SelectionPageChangedEvent : UnityEvent<int> { }

		public int StartingScreen = 0;
		[SerializeField] SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();
		public SelectionPageChangedEvent OnSelectionPageChangedEvent { get { return m_OnSelectionPageChangedEvent; } set { m_OnSelectionPageChangedEvent = value; } }

		RectTransform _screensContainer;
		protected int _currentPage;
		bool lerp;

		protected RectTransform Container
		{
			get
			{
				if (_screensContainer == null) { ScrollRect scroll = GetComponent<ScrollRect>(); _screensContainer = scroll != null ? scroll.content : null; }
				return _screensContainer;
			}
		}
		protected int Screens { get { return Container == null ? 0 : Container.childCount; } }
		protected Rect View { get { return ((RectTransform)transform).rect; } }
		protected abstract Vector2 PagePosition(int page);
		protected abstract int NearestPage();

		void Awake() { Initialize(); }

		// Takes the ScrollRect's content as the screens' container and starts on StartingScreen.
		public void Initialize()
		{
			_screensContainer = null;
			_currentPage = Math.Max(0, Math.Min(StartingScreen, Screens - 1));
			lerp = false;
			if (Container != null) Container.anchoredPosition = PagePosition(_currentPage);
		}

		public void GoToScreen(int screenIndex)
		{
			if (screenIndex < 0 || screenIndex >= Screens) return;
			lerp = true;
			SetPage(screenIndex);
		}

		protected void SetPage(int page)
		{
			if (page == _currentPage) return;
			_currentPage = page;
			OnSelectionPageChangedEvent.Invoke(page);
		}

		void Update()
		{
			if (!lerp || Container == null) return;
			Vector2 target = PagePosition(_currentPage), at = Container.anchoredPosition;
			Vector2 next = at + (target - at) * Mathf.Clamp01(7.5f * Time.deltaTime);
			if ((target - next).magnitude < 0.25f) { next = target; lerp = false; }
			Container.anchoredPosition = next;
		}

		public void OnBeginDrag(PointerEventData eventData) { lerp = false; }
		public void OnEndDrag(PointerEventData eventData)
		{
			if (Screens == 0) return;
			lerp = true;
			SetPage(NearestPage());
		}
	}

	// Screens stacked top to bottom, one view height apart; screen n shows when the content's anchoredPosition.y is n * height.
	public class VerticalScrollSnap : ScrollSnapBase
	{
		protected override Vector2 PagePosition(int page) { return new Vector2(Container.anchoredPosition.x, page * View.height); }
		protected override int NearestPage()
		{
			float h = View.height;
			int page = h <= 0f ? _currentPage : (int)Math.Round(Container.anchoredPosition.y / h);
			return Math.Max(0, Math.Min(Screens - 1, page));
		}

		// Stacks the screens one view height apart and puts the content on the current screen.
		public void UpdateLayout()
		{
			if (Container == null) return;
			Rect view = View;
			for (int i = 0; i < Screens; i++)
			{
				RectTransform screen = Container.GetChild(i) as RectTransform;
				if (screen == null) continue;
				screen.anchoredPosition = new Vector2(0f, -i * view.height);
			}
			_currentPage = Math.Max(0, Math.Min(_currentPage, Screens - 1));
			Container.anchoredPosition = PagePosition(_currentPage);
		}

		// Takes every screen out of the container and hands them to the caller (who destroys them); the page goes back to 0.
		public void RemoveAllChildren(out GameObject[] ChildrenRemoved)
		{
			List<GameObject> removed = new List<GameObject>();
			if (Container != null)
				foreach (Transform child in Container) removed.Add(child.gameObject);
			foreach (GameObject child in removed) child.transform.SetParent(null, false);
			ChildrenRemoved = removed.ToArray();
			_currentPage = 0;
			if (Container != null) Container.anchoredPosition = PagePosition(0);
		}
	}
}
