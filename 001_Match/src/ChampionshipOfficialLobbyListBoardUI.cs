/*
 * Builds one list item per room of the official mode's room list inside a scroll view and keeps a
 * single item highlighted. Items report clicks back through SelectListItem, which moves the
 * highlight and pushes the chosen room to the interaction board. Apply must run first, because
 * Refresh and ResetListItems read the item array that setup creates.
 */
using Championship;
using Unit;
using UnityEngine;

public class ChampionshipOfficialLobbyListBoardUI : UIBase
{
	[SerializeField]
	private UnitScrollRectUI scrollRectUI;

	private ChampionshipOfficialRoomListItemUI[] listItemUIs;

	private ChampionshipOfficialRoomListItemUI prevSelectListItemUI;

	public ChampionshipOfficialRoomListItemUI selectListItemUI
	{
		get;
		private set;
	}

	public ChampionshipOfficialLobbySceneUI parentUI
	{
		get;
		private set;
	}

	private RoomList roomList => Singleton<ChampionshipManager>.Inst.officialMode.roomList;

	public void Apply(ChampionshipOfficialLobbySceneUI parentUI)
	{
		this.parentUI = parentUI;
		SetupListItems();
	}

	/// <summary>
	/// Clears the old highlight, selects the first item if there is one, and scrolls back to the
	/// start.
	/// </summary>
	public void ResetListItems()
	{
		if (null != prevSelectListItemUI)
		{
			prevSelectListItemUI.Select(false);
		}
		if (0 < listItemUIs.Length)
		{
			SelectListItem(listItemUIs[0]);
		}
		if (null != scrollRectUI)
		{
			scrollRectUI.ResetPosition();
		}
	}

	public void Refresh()
	{
		RefreshListItems();
	}

	private void SelectListItem(ChampionshipOfficialRoomListItemUI itemUI)
	{
		if (!(null == itemUI))
		{
			if (null != prevSelectListItemUI)
			{
				prevSelectListItemUI.Select(false);
			}
			ConsoleUI.Log(itemUI.setInfo.roomInfo.roomName);
			itemUI.Select(true);
			selectListItemUI = itemUI;
			// prevSelectListItemUI is kept equal to the selection so that the next selection can
			// unhighlight it.
			prevSelectListItemUI = selectListItemUI;
			if ((null != parentUI) && (null != parentUI.InteractionBoardUI))
			{
				parentUI.InteractionBoardUI.ChangeContents(selectListItemUI.roomInfo);
			}
		}
	}

	private void SetupListItems()
	{
		scrollRectUI.RemoveAll();
		// The array length is taken from the room list at setup time. RefreshListItems indexes the
		// room list by these same positions, so it expects the list to still hold at least this
		// many rooms.
		listItemUIs = new ChampionshipOfficialRoomListItemUI[roomList.Count];
		for (int i = 0; i < roomList.Count; i++)
		{
			listItemUIs[i] = scrollRectUI.AddItem<ChampionshipOfficialRoomListItemUI>();
			if (null != listItemUIs[i])
			{
				ChampionshipOfficialRoomListItemUI.SetInfo setInfo = new ChampionshipOfficialRoomListItemUI.SetInfo();
				setInfo.roomInfo = roomList[i];
				setInfo.onSelect = SelectListItem;
				listItemUIs[i].Apply(setInfo);
				listItemUIs[i].Select(false);
			}
		}
		ResetListItems();
	}

	/// <summary>
	/// Re-applies fresh SetInfo without recreating items or moving the highlight, then re-sends the
	/// selected room so the interaction board recomputes its state.
	/// </summary>
	private void RefreshListItems()
	{
		for (int i = 0; i < listItemUIs.Length; i++)
		{
			if (null != listItemUIs[i])
			{
				ChampionshipOfficialRoomListItemUI.SetInfo setInfo = new ChampionshipOfficialRoomListItemUI.SetInfo();
				setInfo.roomInfo = roomList[i];
				setInfo.onSelect = SelectListItem;
				listItemUIs[i].Apply(setInfo);
			}
		}
		if ((null != parentUI) && (null != parentUI.InteractionBoardUI))
		{
			parentUI.InteractionBoardUI.ChangeContents(selectListItemUI.roomInfo);
		}
	}
}
