/*
 * Runs a popup that asks for the password of a secret room and reports the entered number back to
 * the caller. Open stores a SetInfo through Apply, which clears the field, and then shows the box.
 * While the user types, OnPasswordChanged strips a leading sign or dot and Refresh enables the
 * entry button only when the field holds text. Both closing paths go through ClosePopup, which
 * calls onClose before hiding. OnClickEntry closes first and only then passes the room ID and
 * parsed password to onEnterSecretRoom, so onClose always runs before the entry callback.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Manage;
using Manage.Localize;
using Message;
using UnitHolder;
using Random = UnityEngine.Random;

using Unit;

namespace Championship.RoomPasswordInput {
    /// <summary>
    /// Caller-supplied settings for one opening of the box; the box reads roomID and the two
    /// callbacks, while the password it reports comes from the input field rather than from the
    /// password field here.
    /// </summary>
    public class SetInfo {
        public int roomID;
        public int password;

        public Action onClose;
        public Action<int, int /* roomID, password */> onEnterSecretRoom;
    }
}

public class ChampionshipCustomRoomPasswordInputBoxUI : UIBase{
    [SerializeField] Button button_Entry;
    [SerializeField] InputField inputField_Password;
    [SerializeField] PopupFrameUI popupFrameUI;
    [SerializeField] UnitStringUI unitStringUI;

    public Championship.RoomPasswordInput.SetInfo setInfo;
    string roomNumber;

    public static ChampionshipCustomRoomPasswordInputBoxUI Open(Championship.RoomPasswordInput.SetInfo setInfo) {
        // A null SetInfo opens nothing and returns null, so ClosePopup and OnClickEntry can assume
        // setInfo is set.
        if (null == setInfo) { return null; }

        var ui = MainUI.ActiveUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomRoomPasswordInputBoxUI"), 920, false, false);
        if (null != ui) {
            ui.Apply(setInfo);
            ui.SetActive(true);
        }

        return ui;
    }

    /// <summary>
    /// Never returns null: an empty SetInfo is returned when the box doesn't exist or has no
    /// settings yet.
    /// </summary>
    public static Championship.RoomPasswordInput.SetInfo GetSetInfo()
    {
        var ui = MainUI.GetUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI);
        if (null != ui) {
            var ret = ui.setInfo;
            return ret ?? new Championship.RoomPasswordInput.SetInfo();
        }
        return new Championship.RoomPasswordInput.SetInfo();
    }

    public static void Close() {
        var ui = MainUI.GetUI<ChampionshipCustomRoomPasswordInputBoxUI>(UI.ChampionshipCustomRoomPasswordInputBoxUI);
        if (null != ui) {
            ui.ClosePopup();
        }
    }

    public override void Init() {
        base.Init();

        if (null != popupFrameUI) { popupFrameUI.Init(); }
        if (null != unitStringUI) { unitStringUI.Init(); }

        popupFrameUI.SetTitle(950528);
        UnitStringUI.Set(unitStringUI, 0, 950529);
        UnitStringUI.Set(unitStringUI, 1, 950530);
        // Slot 2 takes RoomPinLimit as a format argument, so that text follows the configured PIN
        // length.
        UnitStringUI.Set(unitStringUI, 2, 950531, ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit)); 
        UnitStringUI.Set(unitStringUI, 3, 900501);
    }

    public override void Clear() {
        base.Clear();
    }

    public override bool Shuts() {
        ClosePopup();
        return true;
    }

    public void Apply(Championship.RoomPasswordInput.SetInfo setInfo) {
        this.setInfo = setInfo;
        // Emptying the field before Refresh leaves the entry button disabled until something is
        // typed.
        inputField_Password.text = string.Empty;

        Refresh();
    }


    public void ClosePopup() {
        Clear();
        // setInfo is dereferenced without a check, so this relies on Apply having run first.
        if (null != setInfo.onClose) { setInfo.onClose(); }
        this.SetActive(false);
    }

    void Refresh() {
        if (null == inputField_Password) { return; }

        // The button is enabled for any non-empty text; length and digits are not checked here.
        var enabled = (inputField_Password.text.Length != 0);
        UIUtil.SetButtonEnabled(this.button_Entry, enabled);
    }

    public void OnClickClose() {
        ClosePopup();
    }
    

    public void OnPasswordChanged() {
        if (null != inputField_Password && inputField_Password.text.Length > 0) {
            // Only one leading character is removed per change, so "-12" becomes "12".
            if ('.' == inputField_Password.text[0] || '-' == inputField_Password.text[0]) {
                inputField_Password.text = inputField_Password.text.Remove(0, 1);
            }
        }

        Refresh();
    }

    public void OnClickEntry() {
        // Closing comes first, so onClose has already run when onEnterSecretRoom receives the room
        // ID and the parsed password.
        ClosePopup();

        if( null != setInfo.onEnterSecretRoom ) {
            setInfo.onEnterSecretRoom( setInfo.roomID, int.Parse( inputField_Password.text ) );
        }
    }
}
