/*
 * Shows a modal search popup for custom championship rooms. An embedded type selector collects
 * four option IDs: cost, entry, inning and player type. The search button stores them in
 * ChampionshipManager's shared custom-mode search info and hands them to the caller's onSearch
 * callback. Open gets or creates the instance through MainUI, calls Apply to store the callback
 * and reset the selector, and then shows it. Init sets up the frame and the static texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoomSearchBoxUI : UIBase
{
	public static ChampionshipCustomRoomSearchBoxUI Open(ChampionshipCustomRoomSearchBoxUI.SetInfo setInfo)
	{
		// Apply runs before SetActive(true), so the selector is already reset when the popup
		// becomes visible.
		ChampionshipCustomRoomSearchBoxUI championshipCustomRoomSearchBoxUI = MainUI.ActiveUI<ChampionshipCustomRoomSearchBoxUI>(UI.ChampionshipCustomRoomSearchBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomRoomSearchBoxUI"), 920, false, false);
		if (null != championshipCustomRoomSearchBoxUI)
		{
			championshipCustomRoomSearchBoxUI.Apply(setInfo);
			championshipCustomRoomSearchBoxUI.SetActive(true);
		}
		return championshipCustomRoomSearchBoxUI;
	}

	public static void Close()
	{
		ChampionshipCustomRoomSearchBoxUI ui = MainUI.GetUI<ChampionshipCustomRoomSearchBoxUI>(UI.ChampionshipCustomRoomSearchBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		if (null != this.typeSelectorUI)
		{
			this.typeSelectorUI.Init();
		}
		if (null != this.popupFrameUI)
		{
			this.popupFrameUI.Init();
			this.popupFrameUI.Apply(950585);
		}
		UIUtil.SetText(this.text_Desc, Manage.Utility.GetString(950586));
		UIUtil.SetText(this.text_ButtonName, Manage.Utility.GetString(950587));
	}

	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipCustomRoomSearchBoxUI.SetInfo setInfo)
	{
		this.setInfo = setInfo;
		if (null != this.typeSelectorUI)
		{
			this.typeSelectorUI.Reset();
		}
	}

	/// <summary>
	/// The shared search info is written only when a callback is set, but the popup closes either
	/// way, so with no callback a click just dismisses it. searchInfo builds a new RoomSearchInfo
	/// on every read, so the callback receives a different object from the one whose fields are
	/// copied onto ChampionshipManager.
	/// </summary>
	public void OnClickSearch()
	{
		if (this.setInfo.onSearch != null)
		{
			Singleton<ChampionshipManager>.Inst.customMode.roomSearchInfo.costTID = this.typeSelectorUI.searchInfo.costTID;
			Singleton<ChampionshipManager>.Inst.customMode.roomSearchInfo.entryTID = this.typeSelectorUI.searchInfo.entryTID;
			Singleton<ChampionshipManager>.Inst.customMode.roomSearchInfo.inningTID = this.typeSelectorUI.searchInfo.inningTID;
			Singleton<ChampionshipManager>.Inst.customMode.roomSearchInfo.playerTypeTID = this.typeSelectorUI.searchInfo.playerTypeTID;
			this.setInfo.onSearch(this.typeSelectorUI.searchInfo);
		}
		this.ClosePopup();
	}

	public void ClosePopup()
	{
		this.SetActive(false);
	}

	[SerializeField]
	private Text text_ButtonName;

	[SerializeField]
	private Text text_Desc;

	[SerializeField]
	private PopupFrameUI popupFrameUI;

	[SerializeField]
	private ChampionshipCustomRoomTypeSelectorUI typeSelectorUI;

	/// <summary>
	/// Replaced on each Apply and read only by OnClickSearch.
	/// </summary>
	private ChampionshipCustomRoomSearchBoxUI.SetInfo setInfo;

	public class SetInfo
	{
		public Action<Championship.RoomSearchInfo> onSearch;
	}
}
