/*
 * Popup shell for a championship lineup pick box. Open obtains the instance through MainUI and
 * passes the SetInfo to Apply, and Init initializes the popup frame. Closing plays the cancel
 * sound before hiding the object. Both the static Close and Shuts route through ClosePopup.
 */
using UnityEngine;

public class ChampionshipLineupPickBoxUI : UIBase
{
	public static ChampionshipLineupPickBoxUI Open(ChampionshipLineupPickBoxUI.SetInfo setInfo)
	{
		ChampionshipLineupPickBoxUI championshipLineupPickBoxUI = MainUI.ActiveUI<ChampionshipLineupPickBoxUI>(UI.ChampionshipOfficialLineupSetupBoxUI, new UIResc("Championship", "Common", "ChampionshipLineupPickBoxUI"), 920, true, false);
		if (null != championshipLineupPickBoxUI)
		{
			championshipLineupPickBoxUI.Apply(setInfo);
		}
		return championshipLineupPickBoxUI;
	}

	/// <summary>
	/// Does nothing when no instance is registered under this UI key.
	/// </summary>
	public static void Close()
	{
		ChampionshipLineupPickBoxUI ui = MainUI.GetUI<ChampionshipLineupPickBoxUI>(UI.ChampionshipOfficialLineupSetupBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		this.SetFrame();
	}

	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// Returning true after hiding reports the close request as handled.
	/// </summary>
	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipLineupPickBoxUI.SetInfo setInfo)
	{
	}

	private void SetFrame()
	{
		if (null != this.uiFrame)
		{
			this.uiFrame.Init();
		}
	}

	private void SetReward()
	{
	}

	public void ClosePopup()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel, true, 0f, 0f);
		this.SetActive(false);
	}

	[SerializeField]
	private Unit.UnitStringUI stringUIs;

	[SerializeField]
	private PopupFrameUI uiFrame;

	private ChampionshipLineupPickBoxUI.SetInfo setInfo;

	public class SetInfo
	{
	}
}
