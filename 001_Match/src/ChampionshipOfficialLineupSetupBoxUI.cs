/*
 * Popup shell for the official championship lineup setup box. Open obtains the instance from
 * MainUI under its UI key and passes the SetInfo to Apply, and Init initializes the popup frame.
 * ClosePopup plays the cancel UI sound and hides the object. The static Close and Shuts both go
 * through ClosePopup.
 */
using UnityEngine;

public class ChampionshipOfficialLineupSetupBoxUI : UIBase
{
	public static ChampionshipOfficialLineupSetupBoxUI Open(ChampionshipOfficialLineupSetupBoxUI.SetInfo setInfo)
	{
		ChampionshipOfficialLineupSetupBoxUI championshipOfficialLineupSetupBoxUI = MainUI.ActiveUI<ChampionshipOfficialLineupSetupBoxUI>(UI.ChampionshipOfficialLineupSetupBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialLineupSetupBoxUI"), 920, true, false);
		if (null != championshipOfficialLineupSetupBoxUI)
		{
			championshipOfficialLineupSetupBoxUI.Apply(setInfo);
		}
		return championshipOfficialLineupSetupBoxUI;
	}

	/// <summary>
	/// Acts only on an instance already registered under this key; none is created.
	/// </summary>
	public static void Close()
	{
		ChampionshipOfficialLineupSetupBoxUI ui = MainUI.GetUI<ChampionshipOfficialLineupSetupBoxUI>(UI.ChampionshipOfficialLineupSetupBoxUI);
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
	/// Hides the popup and returns true to mark the close request as handled.
	/// </summary>
	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipOfficialLineupSetupBoxUI.SetInfo setInfo)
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

	private ChampionshipOfficialLineupSetupBoxUI.SetInfo setInfo;

	public class SetInfo
	{
	}
}
