/*
 * One row of the official room list, showing a room's name, join condition and remaining time,
 * with a highlight that the list board toggles through Select. Clicks go back through the onSelect
 * callback stored in its SetInfo.
 */
using Championship;
using Lorrotix.UI;
using Unit;
using UnityEngine;

public class ChampionshipOfficialRoomListItemUI : UIBase
{
	public class SetInfo
	{
		public RoomInfo roomInfo;

		public System.Action<ChampionshipOfficialRoomListItemUI> onSelect;
	}

	[SerializeField]
	private UILabel text_ChampionshipTitle;

	[SerializeField]
	private UILabel text_ChampionshipCondition;

	[SerializeField]
	private UILabel text_RemainTime;

	[SerializeField]
	private GameObject group_Select;

	[SerializeField]
	private UnitItemUI rewardItemUI;

	public SetInfo setInfo;

	/// <summary>
	/// Null until Apply has stored a SetInfo.
	/// </summary>
	public RoomInfo roomInfo => setInfo?.roomInfo;

	public OfficialMode officialMgr => Singleton<ChampionshipManager>.Inst.officialMode;

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;
		UIUtil.SetText(text_ChampionshipTitle, setInfo.roomInfo.roomName);
		UIUtil.SetText(text_ChampionshipCondition, officialMgr.GetJoinConditionString(roomInfo));
		// The remaining time is formatted from the room's round timer.
		UIUtil.SetText(text_RemainTime, Manage.Utility.ToExpireTimerString(setInfo.roomInfo.roundTimer));
	}

	public void Select(bool selected)
	{
		UIUtil.SetActive(group_Select, selected);
	}

	public void OnClick()
	{
		// Passes the item itself, so the list board can highlight it and read its room.
		if (setInfo.onSelect != null)
		{
			setInfo.onSelect(this);
		}
	}
}
