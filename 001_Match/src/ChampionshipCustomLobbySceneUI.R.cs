/*
 * One room row in the lobby list: Apply stores the room and shows the row, or hides it for null,
 * and forwards the data to the nested room item view. OnClicked reports the stored room's ID
 * through onEnterRoom, which the lobby UI assigns when it fills the row.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Championship;
using DG.Tweening;

public class ChampionshipCustomRoomListItemUI : UIBase
{
    #region SerializeField

    [SerializeField] ChampionshipCustomRoomItemUI ui_RoomItem = null;

    #endregion

    #region Instance Members

	RoomInfo roomInfo;

    #endregion

    #region Public Fields

	public System.Action<int> onEnterRoom;

    #endregion

    #region Public Methods

	public override void Init()
    {
        base.Init();

        if (null != ui_RoomItem)
            ui_RoomItem.Init();
    }

	public void Apply(RoomInfo roomInfo)
    {
		this.roomInfo = roomInfo;

		if (roomInfo == null) {
            UIUtil.SetActive(gameObject, false);
		    return;
	    }
    
        UIUtil.SetActive(gameObject, true);

        if (null != ui_RoomItem)
            ui_RoomItem.Apply(roomInfo);
    }

	public void OnClicked()
	{
		if (onEnterRoom != null)
			onEnterRoom(roomInfo.roomID);
	}

    public void OnOKSound() { AppSound.PlayUISound(UIEffectSound.Ok); }

    #endregion
}
