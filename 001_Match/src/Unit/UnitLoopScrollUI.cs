/*
 * Builds the items of a looping, snapping carousel and reports which item sits at the snapped
 * page. Apply either creates count items through unitScroll or adopts the existing children of the
 * loop scroll's content. It then wires drag and page events and fires both item events once with
 * the starting index. While isAnimation is on, a timer started by name advances one screen after
 * animationTime. Page changes and the start of a drag restart or cancel that timer.
 */
namespace Unit
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.Events;

	public class UnitLoopScrollUI : UIBase
	{
		[SerializeField]
		private UnitScrollRectUI unitScroll;        // "uiLoopScroll" 대신 사용.

		[SerializeField]
		private LoopScrollRect uiLoopScroll;        // 기존 스크롤.

		[SerializeField]
		private UnityEngine.UI.Extensions.ScrollSnap uiSnap;     // 스냅 유틸.

		private bool mInit = false;

		[SerializeField]
		private bool isAnimation = true;       // 자동 흐르는 연출 사용 유무

		[SerializeField]
		private float animationTime = 2.0f;     // 애니메이션 혹은 스크롤이 멈춘 이후 다음꺼로 넘어가는 대기 시간.		

		// 현재 중앙에 위치한 아이템을 찾아서 처리 하기 위한 콜백.
		public OnChangeItem onChangingItem = new OnChangeItem();
		/// <summary>
		/// Fires after a page change completes, while onChangingItem fires as it happens.
		/// </summary>
		public OnChangeItem onChangeItem = new OnChangeItem();

		[Serializable] // Serializable allows the event to show up in the Unity Inspector.
		public class OnChangeItem : UnityEvent<int> { }

		// 현재 중앙에 위치한 오브젝트를 얻어옴
		public GameObject centerObject { get; private set; }

		#region Generic Functions

		/// <summary>
		/// Returns the items in order of their scrollIndex. In the unitScroll path count items are
		/// created; in the uiLoopScroll path count is ignored and existing children are collected.
		/// </summary>
		public List<UnitLoopScrollItem> Apply(int count)
		{
			List <UnitLoopScrollItem> itemList = new List<UnitLoopScrollItem>();

			if (null != unitScroll)
			{
				// unitScroll.Init runs only on the first Apply; later calls just clear and refill.
				if (mInit == false)
				{
					unitScroll.Init();
				}

				unitScroll.RemoveAll();
				unitScroll.SetEnable(true);

				for (int i = 0; i < count; ++i)
				{
					var item = unitScroll.AddItem<UnitLoopScrollItem>();
					itemList.Add(item);
					if (item != null)
					{
						item.Apply(i);
					}
				}

				// Zero or one item cannot scroll, so scrolling is disabled and snap dragging is
				// blocked.
				if (1 >= count)
				{
					// 스크롤이 필요 없기때문에 강제적으로 스크롤을 막아준다.
					unitScroll.SetEnable(false);
					uiSnap.isDragBlocking = true;
				}
			}
			else if (null != uiLoopScroll)
			{
				// Each child gets its position as scrollIndex, even when earlier children were
				// skipped for lacking a UnitLoopScrollItem.
				for (int i = 0; i < uiLoopScroll.content.childCount; ++i)
				{
					var t = uiLoopScroll.content.GetChild(i);

					if (null == t)
					{
						return null;
					}

					var item = t.GetComponent<UnitLoopScrollItem>();

					if (null == item)
					{
						continue;
					}

					itemList.Add(item);
					item.Apply(i);
				}
			}


			if (null != uiLoopScroll)
			{
				uiLoopScroll.Initialize();
				// Listeners are cleared before adding, so repeated Apply calls register each
				// handler once.
				uiLoopScroll.onDragBegin.RemoveAllListeners();
				uiLoopScroll.onDragBegin.AddListener(OnBeginDrag);
			}

			int currentItemIndex = 0;

			if (null != uiSnap)
			{
				uiSnap.onChangedPage.RemoveAllListeners();
				uiSnap.onChangedPage.AddListener(OnChangedPage);

				uiSnap.onChangingPage.RemoveAllListeners();
				uiSnap.onChangingPage.AddListener(OnChangeingPage);

				// The starting index is the scrollIndex of the child at the snap's start page, or
				// 0 when no such item is found.
				currentItemIndex = GetCenterIndex(uiSnap.startPage);

				if (currentItemIndex < 0)
				{
					currentItemIndex = 0;
				}
			}

			mInit = true;

			onChangingItem.Invoke(currentItemIndex);
			onChangeItem.Invoke(currentItemIndex);

			// AutoScroll
			CancelInvoke("NextScreen");
			if (isAnimation == true)
			{
				Invoke("NextScreen", animationTime);
			}

			return itemList;
		}

		public void SetAnimation(bool bAni)
		{
			isAnimation = bAni;
		}

		public void ChangePage(int page)
		{
			uiSnap.ChangePage(page);
		}

		/// <summary>
		/// When the loop is at its last item, the next item is forced into place before snapping,
		/// so the carousel keeps wrapping.
		/// </summary>
		private void NextScreen()
		{
			if (null != uiLoopScroll && uiLoopScroll.IsLastItem())
			{
				uiLoopScroll.ForceUpdateNextItem();
			}

			uiSnap.NextScreen();
		}

		/// <summary>
		/// Also records the child at that page as centerObject. The return is -1 when there is no
		/// loop scroll or the child has no UnitLoopScrollItem.
		/// </summary>
		private int GetCenterIndex(int page)
		{
			centerObject = (null == uiLoopScroll) ? null : uiLoopScroll.content.GetChild(page).gameObject;

			if (null == centerObject)
			{
				return -1;
			}

			UnitLoopScrollItem scrollItem = centerObject.GetComponent<UnitLoopScrollItem>();

			if (null == scrollItem)
			{
				return -1;
			}

			return scrollItem.scrollIndex;
		}

		private void OnChangeingPage(int page)
		{
			int index = this.GetCenterIndex(page);

			if (index < 0)
			{
				return;
			}

			this.onChangingItem.Invoke(index);
		}

		/// <summary>
		/// Restarts the auto-advance countdown after each settled page, which also resumes it after
		/// a drag had cancelled it.
		/// </summary>
		private void OnChangedPage(int page)
		{
			this.CancelInvoke("NextScreen");

			if (isAnimation == true)
			{
				// 자동으로 흐르는 처리를 위한 페이지 이동.
				Invoke("NextScreen", animationTime);
			}


			int index = this.GetCenterIndex(page);

			if (index < 0)
			{
				return;
			}

			onChangeItem.Invoke(index);
		}
		
		/// <summary> 드래그 시작 할 때 중지 시켜준다. </summary>
		private void OnBeginDrag()
		{
			CancelInvoke("NextScreen");
		}

		#endregion
	}
}
