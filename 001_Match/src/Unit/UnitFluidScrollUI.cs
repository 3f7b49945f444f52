/*
 * Shows a vertical picker of DetailItem rows and keeps one row marked Selected as the user
 * scrolls. Apply picks a mode from the item count. More than four items use the looping
 * ScrollSnap/LoopScrollRect group; otherwise the bounded VerticalScrollSnap group is used, and
 * only the chosen group is left active. Each mode runs setup, item creation and page reset in that
 * order, all filling the shared lstScrollItem. Page-change callbacks from either scroll turn the
 * page into a list index, pass it to Refresh to move the Selected state from prevItemUI to the new
 * row, and report that row through setInfo.onChanged.
 */
namespace Unit
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class UnitFluidScrollUI : UIBase
	{
		public enum ScrollType
		{
			Limit,
			Infinite,
		}

		/// <summary>
		/// Distance between the page the infinite snap reports and the row treated as selected:
		/// page p selects row p + 2, wrapped by the list length.
		/// </summary>
		private const int INFINITE_SELECT_OFFSET = 2;
		/// <summary>
		/// Factor by which SetupInfiniteScroll grows the detail list, used to get back the original
		/// item count (lstScrollItem.Count / 2).
		/// </summary>
		private const int INFINITE_MULTIFLY_COUNT = 2;
		/// <summary>
		/// Lists with up to this many items use the bounded scroll; larger lists switch to the
		/// infinite one.
		/// </summary>
		private const int LIMITED_MAX_ITEM_COUNT = 4;

		[Serializable]
		public class InfinityScrollUI
		{
			public GameObject scrollGroup;
			public UnityEngine.UI.Extensions.ScrollSnap scrollSnap;
			public LoopScrollRect scrollRect;
			public UnitLoopScrollUI loopScrollUI;
		}


		[Serializable]
		public class LimitScrollUI
		{
			public GameObject scrollGroup;
			public UnityEngine.UI.Extensions.VerticalScrollSnap scrollSnap;
			public ScrollRect scrollRect;
			public UnitScrollRectUI scrollRectUI;
		}

		/// <summary>
		/// One row of the picker. isDisable has no constructor parameter and must be set
		/// afterwards; disabled rows are created in the Disable state and Refresh never selects
		/// them.
		/// </summary>
		public class DetailItem
		{
			public DetailItem(string text, int UID, UnitFluidScrollItemUI.ItemType itemType)
			{
				this.text = text;
				this.itemType = itemType;
				this.UID = UID;
			}

			public DetailItem(string text, int UID, UnitFluidScrollItemUI.ItemType itemType, MoneyType moneyType)
			{
				this.text = text;
				this.UID = UID;
				this.itemType = itemType;
				this.moneyType = moneyType;
			}

			public string text;
			public int UID;
			public bool isDisable;
			public UnitFluidScrollItemUI.ItemType itemType;
			public MoneyType moneyType;
		}

		/// <summary>
		/// Input to Apply. The instance is kept by reference, and Apply and the mode setups change
		/// defaultIndex and lstDetailItem in place.
		/// </summary>
		public class SetInfo
		{
			/// <summary>
			/// Given 1-based; Apply turns it into a 0-based index clamped at 0.
			/// </summary>
			public int defaultIndex;
			public bool isScrollBlock;
			public string headTitle;
			public List<UnitFluidScrollUI.DetailItem> lstDetailItem;
			public UnitFluidScrollItemUI.ItemType itemType;
			/// <summary>
			/// Receives the row under the selection after a page change.
			/// </summary>
			public Action<UnitFluidScrollItemUI> onChanged = null;
		}

		[SerializeField]
		private UnityEngine.UI.Text text_HeadTitle;

		[SerializeField]
		private GameObject frame_Blokcing;

		[SerializeField]
		private LimitScrollUI limitScrollUI;

		[SerializeField]
		private InfinityScrollUI infinityScrollUI;

		public SetInfo setInfo = new SetInfo();

		/// <summary>
		/// Last row that Refresh marked, so the next Refresh can return it to NonSelected.
		/// </summary>
		private UnitFluidScrollItemUI prevItemUI;

		private List<UnitFluidScrollItemUI> lstScrollItem;

		public UnitFluidScrollItemUI selectedItemUI { get; private set; }

		public Action<string> onPageChanged;

		/// <summary>
		/// Read after SetupInfiniteScroll has doubled the list as well, and a doubled list of more
		/// than four stays above the limit, so Reset keeps the mode Apply chose.
		/// </summary>
		public bool isInfinite
		{
			get
			{
				return setInfo.lstDetailItem.Count > LIMITED_MAX_ITEM_COUNT;
			}
		}

		#region Generic Functions

		public override void Init()
		{
			base.Init();

			lstScrollItem = new List<UnitFluidScrollItemUI>();
		}

		/// <summary>
		/// Rebuilds the picker from setInfo. A null argument leaves the current state untouched.
		/// </summary>
		public void Apply(SetInfo setInfo)
		{
			if (setInfo == null)
			{
				return;
			}

			this.setInfo = setInfo;

			// Example: defaultIndex 3 becomes 2, and 0 or 1 both become 0.
			this.setInfo.defaultIndex = Mathf.Max(this.setInfo.defaultIndex - 1, 0);

			// Shows the blocking frame over the scroll when isScrollBlock is set.
			UIUtil.SetActive(frame_Blokcing, setInfo.isScrollBlock);

			lstScrollItem = new List<UnitFluidScrollItemUI>();

			lstScrollItem.Clear();

			// Decided from the list before any doubling or reversing is done to it.
			if ( isInfinite )
			{
				this.ApplyInfinite();
			}
			else
			{
				this.ApplyLimit();
			}

			UIUtil.SetText(text_HeadTitle, setInfo.headTitle);
		}

		/// <summary>
		/// Returns the view to the default row without rebuilding the items.
		/// </summary>
		public void Reset()
		{
			if (isInfinite)
			{
				ResetPageInfiniteScroll();
			}
			else
			{
				ResetPageLimitScroll();
			}
		}

		#endregion


		#region Infinite Scroll Functions

		/// <summary>
		/// Setup must run first because it doubles the list that item creation iterates and the
		/// reset arithmetic divides.
		/// </summary>
		private void ApplyInfinite()
		{
			this.SetupInfiniteScroll();
			this.CreateScrollItemsInfiniteScroll();
			this.ResetPageInfiniteScroll();
		}

		private void SetupInfiniteScroll()
		{
			UIUtil.SetActive(this.infinityScrollUI.scrollGroup, true);
			UIUtil.SetActive(this.limitScrollUI.scrollGroup, false);

			// Appends the list to itself, so five items become ten: indices 0–4 and 5–9 hold the
			// same DetailItems.
			this.setInfo.lstDetailItem.AddRange(setInfo.lstDetailItem);  // 무한 스크롤은 최소 3개 이상의 Contents가 필요하다.

			// When the snap starts, it jumps to the default page again through
			// OnStartFromScrollSnap.
			infinityScrollUI.scrollSnap.onStart = this.OnStartFromScrollSnap;
			// The shared UnitScrollRectUI is pointed at whichever scroll rect the active mode
			// uses.
			this.limitScrollUI.scrollRectUI.ScrollRectObject = this.infinityScrollUI.scrollRect;
			this.infinityScrollUI.loopScrollUI.onChangingItem.RemoveAllListeners();
			// Removing all listeners first keeps repeated Apply calls from stacking handlers.
			this.infinityScrollUI.loopScrollUI.onChangingItem.AddListener(this.OnPageChangedInInfiniteScroll);
		}

		/// <summary>
		/// Asks the loop scroll for one item per (doubled) detail entry, then fills each item with
		/// that entry's text, UID, types and initial state.
		/// </summary>
		private void CreateScrollItemsInfiniteScroll()
		{
			if (null == this.infinityScrollUI.loopScrollUI)
			{
				return;
			}

			// 해당 Item은 무한 Scroll에서는 갯수를 2배로 늘려줘야 한다.
			List<UnitLoopScrollItem> lstItemUI = this.infinityScrollUI.loopScrollUI.Apply(this.setInfo.lstDetailItem.Count);

			// Indexes lstItemUI with the detail index, so Apply must return at least as many items
			// as there are detail entries.
			for (int index = 0; index < this.setInfo.lstDetailItem.Count; index++)
			{
				UnitLoopScrollItem loopScrollItem = lstItemUI[index];
				loopScrollItem.Apply(index);

				UnitFluidScrollItemUI itemUI = loopScrollItem as UnitFluidScrollItemUI;

				itemUI.Apply(this.setInfo.lstDetailItem[index].text,
							  this.setInfo.lstDetailItem[index].UID,
							  this.setInfo.lstDetailItem[index].itemType,
							  this.setInfo.lstDetailItem[index].moneyType,
							  this.setInfo.lstDetailItem[index].isDisable ? UnitFluidScrollItemUI.State.Disable : UnitFluidScrollItemUI.State.NonSelected);

				this.lstScrollItem.Add(itemUI);
			}
		}

		private void ResetPageInfiniteScroll()
		{
			// Worked example with five originals (Count 10) and defaultIndex 0: 10 / 2 - 2 + 0 =
			// 3, and 3 % 5 = 3.
			int defaultIndexOffset = this.lstScrollItem.Count / INFINITE_MULTIFLY_COUNT - INFINITE_SELECT_OFFSET + this.setInfo.defaultIndex;

			// Wraps into the first copy, so defaultIndex 3 gives (5 - 2 + 3) % 5 = 1.
			defaultIndexOffset %= this.lstScrollItem.Count / INFINITE_MULTIFLY_COUNT;

			// 비활성 compnent로 인해서 스냅 을 수행 할 수 없는 점에서 새로고침 처리를 해주는 코드.
			this.infinityScrollUI.scrollSnap.ResetPage();

			// 필요한 위치로 Page를 이동시킨다
			this.infinityScrollUI.scrollSnap.ChangePage(defaultIndexOffset % lstScrollItem.Count);

			// Adds the select offset back: page 3 selects row 5, a copy of original item 0; page 1
			// selects row 3, original item 3.
			int index = (defaultIndexOffset + INFINITE_SELECT_OFFSET) % this.lstScrollItem.Count;

			this.Refresh(index);
		}

		#endregion


		#region Limit Scroll Functions

		private void ApplyLimit()
		{
			this.SetupLimitScroll();
			this.CreateScrollItemsLimitScroll();
			this.ResetPageLimitScroll();
		}

		/// <summary>
		/// Activates the bounded group and reverses the detail list in place, so the first item
		/// given ends up last in lstScrollItem.
		/// </summary>
		private void SetupLimitScroll()
		{
			UIUtil.SetActive(this.infinityScrollUI.scrollGroup, false);
			UIUtil.SetActive(this.limitScrollUI.scrollGroup, true);

			this.setInfo.lstDetailItem.Reverse();
			// Same shared scroll-rect handle as the infinite mode, now aimed at the bounded
			// ScrollRect.
			this.limitScrollUI.scrollRectUI.ScrollRectObject = this.limitScrollUI.scrollRect;
		}


		private void CreateScrollItemsLimitScroll()
		{
			// Empties the item container before adding new rows.
			if (null != this.limitScrollUI.scrollRectUI)
			{
				this.limitScrollUI.scrollRectUI.Init();
				this.limitScrollUI.scrollRectUI.RemoveAll();
			}

			GameObject[] lstDestroy;

			// Detaches the snap's page children and destroys them so old pages do not remain
			// beside the new rows.
			limitScrollUI.scrollSnap.RemoveAllChildren(out lstDestroy);

			for (int index = 0; index < lstDestroy.Length; index++)
			{
				GameObject.Destroy(lstDestroy[index]);
			}
			
			for (int index = 0; index < this.setInfo.lstDetailItem.Count; index++)
			{
				UnitFluidScrollItemUI itemUI = this.limitScrollUI.scrollRectUI.AddItem<UnitFluidScrollItemUI>();

				this.lstScrollItem.Add(itemUI);

				itemUI.Apply(this.setInfo.lstDetailItem[index].text,
								this.setInfo.lstDetailItem[index].UID,
								this.setInfo.lstDetailItem[index].itemType,
								this.setInfo.lstDetailItem[index].moneyType,
								this.setInfo.lstDetailItem[index].isDisable ? UnitFluidScrollItemUI.State.Disable : UnitFluidScrollItemUI.State.NonSelected);
			}
		}

		/// <summary>
		/// Converts the default index back through the reversal: with four items and defaultIndex
		/// 1, screen 4 - 1 - 1 = 2 holds the reversed entry that was originally at index 1.
		/// </summary>
		private void ResetPageLimitScroll()
		{
			int defaultIndex = this.setInfo.lstDetailItem.Count - 1 - this.setInfo.defaultIndex;

			if (null != this.limitScrollUI.scrollSnap)
			{
				this.limitScrollUI.scrollSnap.StartingScreen = defaultIndex;
				this.limitScrollUI.scrollSnap.Initialize();
				// Remove-then-add keeps exactly one subscription across repeated resets.
				this.limitScrollUI.scrollSnap.OnSelectionPageChangedEvent.RemoveListener(this.OnPageChangedInLimitedScroll);
				this.limitScrollUI.scrollSnap.OnSelectionPageChangedEvent.AddListener(this.OnPageChangedInLimitedScroll);
				this.limitScrollUI.scrollSnap.UpdateLayout();
				this.limitScrollUI.scrollSnap.GoToScreen(defaultIndex);

				this.Refresh(defaultIndex);
			}
		}

		#endregion


		/// <summary>
		/// Moves the Selected state to the row at index. The index must be within lstScrollItem,
		/// because the row is read directly.
		/// </summary>
		private void Refresh(int index)
		{
			if (null == this.lstScrollItem || this.lstScrollItem.Count <= 0 )
			{
				return;
			}

			// On the first call there is no previous row, so only the new row is selected.
			if ( null == this.prevItemUI )
			{
				if ( null != this.lstScrollItem[index] && this.lstScrollItem[index].state != UnitFluidScrollItemUI.State.Disable )
				{
					this.lstScrollItem[index].SetState(UnitFluidScrollItemUI.State.Selected);
					this.lstScrollItem[index].ApplyColor();
				}
			}

			// Later calls clear the previous row before selecting the new one. When the index
			// points at the same row, that row is deselected and then selected again. Disabled
			// rows keep their state in both steps.
			if (null != this.prevItemUI)
			{
				if (this.prevItemUI.state != UnitFluidScrollItemUI.State.Disable)
				{
					this.prevItemUI.SetState(UnitFluidScrollItemUI.State.NonSelected);
					this.prevItemUI.ApplyColor();
				}
			}

			if ( null != this.lstScrollItem[index] && null != this.prevItemUI )
			{
				if (this.lstScrollItem[index].state != UnitFluidScrollItemUI.State.Disable)
				{
					this.lstScrollItem[index].SetState(UnitFluidScrollItemUI.State.Selected);
					this.lstScrollItem[index].ApplyColor();
				}
			}

			if (index < this.lstScrollItem.Count)
			{
				this.selectedItemUI = this.lstScrollItem[index];
			}

			// Remembered even when that row is disabled, so the next call tries to reset it.
			this.prevItemUI = this.lstScrollItem[index];
		}


		/// <summary>
		/// Runs the same page arithmetic as ResetPageInfiniteScroll, but changes the page before
		/// resetting it and does not touch the selection.
		/// </summary>
		public void OnStartFromScrollSnap()
		{
			int defaultIndexOffset = ( this.lstScrollItem.Count / INFINITE_MULTIFLY_COUNT ) - INFINITE_SELECT_OFFSET + this.setInfo.defaultIndex;

			defaultIndexOffset %= this.lstScrollItem.Count / INFINITE_MULTIFLY_COUNT;

			// 필요한 위치로 Page를 이동시킨다
			this.infinityScrollUI.scrollSnap.ChangePage(defaultIndexOffset % lstScrollItem.Count);

			// 비활성 compnent로 인해서 스냅 을 수행 할 수 없는 점에서 새로고침 처리를 해주는 코드.
			this.infinityScrollUI.scrollSnap.ResetPage();
		}

		/// <summary>
		/// Listener for the loop scroll's onChangingItem. It receives the scrollIndex of the item
		/// at the snap's current page.
		/// </summary>
		public void OnPageChangedInInfiniteScroll(int index)
		{
			if (null == this.lstScrollItem || this.lstScrollItem.Count <= 0)
			{
				return;
			}

			// Example with Count 10: index 9 becomes 11, which wraps to 1.
			index += INFINITE_SELECT_OFFSET;
			index %= this.lstScrollItem.Count;

			this.Refresh(index);

			if (null != this.setInfo.onChanged)
			{
				this.setInfo.onChanged.Invoke(this.lstScrollItem[index]);
			}
		}

		/// <summary>
		/// The page number is used directly as the lstScrollItem index, which matches because the
		/// snap pages are the reversed rows in the same order.
		/// </summary>
		public void OnPageChangedInLimitedScroll(int currPage)
		{
			if (this.lstScrollItem.Count <= 0)
			{
				return;
			}

			// The callback runs before Refresh, so selectedItemUI still holds the previous row
			// while it executes.
			if (null != this.setInfo.onChanged)
			{
				this.setInfo.onChanged.Invoke(this.lstScrollItem[currPage]);
			}

			this.Refresh(currPage);
		}
	}
}
