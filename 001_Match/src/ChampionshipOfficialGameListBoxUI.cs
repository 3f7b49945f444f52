/*
 * Popup shell for the official championship game list. Open gets or creates the instance via
 * MainUI and hands the SetInfo to Apply, and Init sets up the popup frame. ClosePopup plays the
 * cancel sound and then deactivates the object. Static Close and Shuts both end in ClosePopup.
 */
using UnityEngine;

public class ChampionshipOfficialGameListBoxUI : UIBase
{
	public static ChampionshipOfficialGameListBoxUI Open(ChampionshipOfficialGameListBoxUI.SetInfo setInfo)
	{
		ChampionshipOfficialGameListBoxUI championshipOfficialGameListBoxUI = MainUI.ActiveUI<ChampionshipOfficialGameListBoxUI>(UI.ChampionshipOfficialGameListBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialGameListBoxUI"), 920, true, false);
		if (null != championshipOfficialGameListBoxUI)
		{
			championshipOfficialGameListBoxUI.Apply(setInfo);
		}
		return championshipOfficialGameListBoxUI;
	}

	/// <summary>
	/// Looks up an existing instance only; nothing is created, and nothing happens if none is
	/// registered.
	/// </summary>
	public static void Close()
	{
		ChampionshipOfficialGameListBoxUI ui = MainUI.GetUI<ChampionshipOfficialGameListBoxUI>(UI.ChampionshipOfficialGameListBoxUI);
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
	/// Closes the popup and returns true to report that the request was handled.
	/// </summary>
	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipOfficialGameListBoxUI.SetInfo setInfo)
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

	private ChampionshipOfficialGameListBoxUI.SetInfo setInfo;

	public class SetInfo
	{
	}
}
