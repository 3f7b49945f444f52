/*
 * Lobby list view: a fixed array of row slots shows one page of rooms, with a page label,
 * Prev/Next buttons and a refresh button that has a cooldown. Apply takes the 1-based start index
 * and total room count, derives the page numbers and fills rows from champMgr.customMode.roomList.
 * Prev, Next and Refresh never change the page themselves; they only call onReqPage with a start
 * index and count, and the display changes on the next Apply. Row clicks pass up through
 * onEnterRoom to the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Unit;
using Manage.Local;
using Championship;

public class ChampionshipCustomLobbySceneUI : UIBase {
    #region SerializeField

    [SerializeField] GameObject go_EmptyGroup = null;
	[SerializeField] UnitStringUI unit_Strings = null;
	[SerializeField] ChampionshipCustomRoomListItemUI[] ui_Rooms = null;
	[SerializeField] Text text_Page = null;
	[SerializeField] Button button_Prev = null;
	[SerializeField] Button button_Next = null;
	[SerializeField] Button button_Refresh = null;
	[SerializeField] Text text_Refresh = null;

    #endregion

    #region Instance Member Fields

	int curPage;
	int maxPage;
	RoomList roomList;

	bool isRefresh = false;
	ExpireTimer refreshTimer = new ExpireTimer();

    #endregion

	/// <summary>
	/// The slot count doubles as the page size for both this view and the scene's requests.
	/// </summary>
	public int pageItemCount { get { return (null == ui_Rooms) ? 0 : ui_Rooms.Length; } }

	public int curStartIdx { get; set; }

	public enum PageViewType
	{
		Default,
		Search,
	}
	public PageViewType pageViewType { get; private set; }

	public Action<int, int> onReqPage { get; set; }

	public Action onCreateRoom { get; set; }
	public Action onSearchRoom { get; set; }
	public Action onIntpuRoomNo { get; set; }
	public Action<int> onEnterRoom { get; set; }
	public Action<int> onEnterViewer { get; set; }

	ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

    #region UIBase Methods

    public override void Init()
	{
		base.Init();

		InitString();

        // All rows start hidden until the first Apply fills them.
        foreach (var childRoom in ui_Rooms) {
            childRoom.Init();
            childRoom.Apply(null);
        }

		isRefresh = false;
		// Refresh starts available: the timer is armed with 0 and isRefresh is false, so Update
		// does nothing yet.
		refreshTimer.Active(0);
		UIUtil.SetText(text_Refresh, 950099);
		UIUtil.SetActive(text_Page, false);
		UIUtil.SetActive(button_Prev, false);
		UIUtil.SetActive(button_Next, false);
		UIUtil.SetButtonEnabled(button_Prev, false);
		UIUtil.SetButtonEnabled(button_Next, false);
	}

    #endregion

    #region Public Methods

    public void Apply(int startIdx, int maxListCount)
	{
		curStartIdx = startIdx;
        // With 10 slots, startIdx 1 gives page 1, 11 gives page 2 and 21 gives page 3; a start of
        // 0 or less shows page 0.
        curPage = (0 >= startIdx) ? 0 : 1 + (startIdx / pageItemCount);
		// A total of 0 or 1 still gives one page; otherwise pages round up, so 25 rooms over 10
		// slots gives 3.
		maxPage = (0 >= (maxListCount-1)) ? 1 : Mathf.CeilToInt((float)maxListCount / (float)pageItemCount);
		RefreshPage();

		// Rows come from the manager's list, not an argument, so that list must already hold this
		// page.
		ApplyItems(champMgr.customMode.roomList);
	}

    #endregion

    #region UnityEngine Methods

    public void Update()
    {
		if (isRefresh == false)
			return;

        // Shows the remaining cooldown seconds plus one each frame while the cooldown runs.
        UIUtil.SetText(text_Refresh, 950100, refreshTimer.seconds + 1);

		// On expiry the label returns to its idle text and the refresh button is enabled again.
		if (refreshTimer.isExpire) {
			isRefresh = false;

			UIUtil.SetText(text_Refresh, 950099);
			UIUtil.SetButtonEnabled(button_Refresh, true);
		}
    }

    #endregion

    void InitString()
    {
		UnitStringUI.Set(unit_Strings, 0, 950019);
		UnitStringUI.Set(unit_Strings, 1, 950020);
		UnitStringUI.Set(unit_Strings, 2, 950116);
		UnitStringUI.Set(unit_Strings, 3, 950117);
		UnitStringUI.Set(unit_Strings, 4, 950118);
		UnitStringUI.Set(unit_Strings, 5, 950119);
		UnitStringUI.Set(unit_Strings, 6, 950120);
		UnitStringUI.Set(unit_Strings, 7, 950121);
		UnitStringUI.Set(unit_Strings, 8, 950122);
		UnitStringUI.Set(unit_Strings, 9, 950123);
		UnitStringUI.Set(unit_Strings, 10, 950124);
    }

	void ResetItems()
	{
        // 스크롤 쪽에서 호출하려면 해당 모든 컴포넌트 처리가 동기화 되어야함.
        foreach (var childRoom in ui_Rooms) {
            childRoom.Apply(null);
        }
	}

	void ApplyItems(RoomList roomList)
	{
        ResetItems();

        // An empty or missing list shows the empty group, with every row left hidden by
        // ResetItems.
        if (null == roomList || roomList.Count <= 0) {
			UIUtil.SetActive(go_EmptyGroup, true);
			return;
		}

		UIUtil.SetActive(go_EmptyGroup, false);

		// Rooms beyond the slot count are ignored; slots beyond the room count stay hidden.
		int count = Mathf.Min(roomList.Count, pageItemCount);
		for (int i = 0; i < count; i++) {
			ui_Rooms[i].Apply(roomList[i]);
			ui_Rooms[i].onEnterRoom = OnEnterRoom;
		}
	}

	void RefreshPage()
	{
		UIUtil.SetActive(text_Page, true);
		UIUtil.SetActive(button_Prev, true);
		UIUtil.SetActive(button_Next, true);

        UIUtil.SetText(text_Page, "{0}/{1}", curPage, maxPage);
		// Prev is enabled only above page 1, Next only below maxPage.
		UIUtil.SetButtonEnabled(button_Prev, (1 < curPage));
        UIUtil.SetButtonEnabled(button_Next, (curPage < maxPage));
	}

    int GetPageNo(int incPage)
    {
        // Keeps the target within 1..maxPage, so Next on the last page requests that same page
        // again.
        return Mathf.Clamp(curPage + incPage, 1, maxPage);
    }

	void OnEnterRoom(int roomID)
	{
		if (onEnterRoom != null)
			onEnterRoom(roomID);
	}

    void OnEnterViewer(int roomID)
    {
        if (onEnterViewer != null)
            onEnterViewer(roomID);
    }

	public void SetPageViewType(PageViewType pageViewType)
	{
		this.pageViewType = pageViewType;
	}

	public void OnClickNextPage()
    {
        if (onReqPage != null) {
			var pageNo = GetPageNo(1);
            // Page to start index: page 3 with 10 slots requests from index 21.
            onReqPage((pageNo - 1) * pageItemCount + 1, pageItemCount);
        }
    }

	public void OnClickPrevPage()
    {
        if (onReqPage != null) {
            var pageNo = GetPageNo(-1);
            onReqPage((pageNo - 1) * pageItemCount + 1, pageItemCount);
        }
    }

	public void OnClickCreate()
	{
		if (onCreateRoom != null)
			onCreateRoom();
	}

	public void OnClickSearch()
	{
		if (onSearchRoom != null)
			onSearchRoom();
	}

    public void OnClickRefresh()
    {
        if (onReqPage != null) {
			// Refresh always reloads page 1 of the active view, then disables the button for a 5
			// second cooldown that Update counts down.
			onReqPage(1, pageItemCount);

			isRefresh = true;
			refreshTimer.Active(5);
			UIUtil.SetButtonEnabled(button_Refresh, false);
        }
    }

	public void OnClickInputRoomNo()
	{
		if (onIntpuRoomNo != null)
			onIntpuRoomNo();
	}

    public void OnOKSound() { AppSound.PlayUISound(UIEffectSound.Ok); }
}
