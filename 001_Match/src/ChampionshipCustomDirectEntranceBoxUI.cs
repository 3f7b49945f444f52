/*
 * Shows a popup where the player types a custom room number to join it directly. Open fills the
 * popup through Apply, which clears the field and refreshes the entry button so it stays disabled
 * until text is present. Each edit strips a leading minus sign and refreshes the button again. On
 * entry the popup closes first and then passes the parsed number to the caller's onCheckSecret
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class ChampionshipCustomDirectEntranceBoxUI : UIBase
{
    /// <summary>
    /// Callbacks supplied by the caller: onClose runs on every close, and onCheckSecret receives
    /// the typed room number.
    /// </summary>
    public class SetInfo
    {
        public System.Action onClose;
        public System.Action<int> onCheckSecret;
    }

    [SerializeField]
    private Button button_Entry = null;
    [SerializeField]
    private InputField inputField_RoomNumber = null;
    [SerializeField]
    private PopupFrameUI popupFrameUI = null;
    [SerializeField]
    private Unit.UnitStringUI unitStringUI = null;

    private SetInfo setInfo = null;

    public static ChampionshipCustomDirectEntranceBoxUI Open(SetInfo setInfo)
    {
        if (null == setInfo)
        {
            return null;
        }

        ChampionshipCustomDirectEntranceBoxUI ui = MainUI.ActiveUI<ChampionshipCustomDirectEntranceBoxUI>(
                UI.ChampionshipCustomDirectEntranceBoxUI,
                new UIResc("Championship", "Custom", "ChampionshipCustomDirectEntranceBoxUI"),
                920,
                false,
                false);

        if (null != ui)
        {
            ui.Apply(setInfo);
            ui.SetActive(true);
        }

        return ui;
    }

    public static void Close()
    {
        ChampionshipCustomDirectEntranceBoxUI ui = MainUI.GetUI<ChampionshipCustomDirectEntranceBoxUI>(UI.ChampionshipCustomDirectEntranceBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }

    public override void Init()
    {
        base.Init();

        if (null != popupFrameUI)
        {
            popupFrameUI.Init();

        }


        if (null != unitStringUI)
        {
            unitStringUI.Init();
        }
        popupFrameUI.SetTitle( 950020 );

        Unit.UnitStringUI.Set( unitStringUI, 0, 950521 );
        Unit.UnitStringUI.Set( unitStringUI, 1, 950522 );
        Unit.UnitStringUI.Set( unitStringUI, 2, 950523 );
        Unit.UnitStringUI.Set( unitStringUI, 3, 900501 );
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;
        inputField_RoomNumber.text = string.Empty;

        Refresh();
    }

    /// <summary>
    /// onClose runs before the popup is hidden, which is the reverse of the result popup's order.
    /// Needs Apply to have run, because setInfo is read without a null check.
    /// </summary>
    public void ClosePopup()
    {
        Clear();
        if (null != setInfo.onClose)
        {
            setInfo.onClose();
        }
        SetActive(false);

    }
    private void Refresh()
    {
        if (null == inputField_RoomNumber)
        {
            return;
        }

        // Only emptiness is checked, so any non-empty text enables the button.
        bool val = (inputField_RoomNumber.text.Length != 0);

        UIUtil.SetButtonEnabled(button_Entry, val);
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnClickEntry()
    {
        // Closing first means onClose fires before onCheckSecret. int.Parse throws FormatException
        // for non-numeric text and OverflowException for values outside the int range.
        ClosePopup();
        if( null != setInfo.onCheckSecret )
        {
            setInfo.onCheckSecret( int.Parse( inputField_RoomNumber.text ) );
        }
    }

    public void OnChangeRoomNumber()
    {
        if (null != inputField_RoomNumber)
        {
            // Removes only one leading '-' per change, so "--5" becomes "-5".
            if( inputField_RoomNumber.text.Length > 0 && inputField_RoomNumber.text[0] == '-' )
            {
                inputField_RoomNumber.text = inputField_RoomNumber.text.Remove( 0, 1 );
            }
        }
        Refresh();
    }
}
