/*
 * Shows the official championship reward popup. Init sets up the frame and fills the scroll list
 * with reward rows. Apply moves the content back to its start and shows one item, given by TID and
 * count, as the player's own reward. Open gets the instance through MainUI and calls Apply with
 * the caller's SetInfo, and ClosePopup plays the cancel sound and hides it.
 */
using UnityEngine;

public class ChampionshipOfficialRewardInfoBoxUI : UIBase
{
	public static ChampionshipOfficialRewardInfoBoxUI Open(ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo)
	{
		ChampionshipOfficialRewardInfoBoxUI championshipOfficialRewardInfoBoxUI = MainUI.ActiveUI<ChampionshipOfficialRewardInfoBoxUI>(UI.ChampionshipOfficialRewardInfoBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialRewardInfoBoxUI"), 920, true, false);
		if (null != championshipOfficialRewardInfoBoxUI)
		{
			championshipOfficialRewardInfoBoxUI.Apply(setInfo);
		}
		return championshipOfficialRewardInfoBoxUI;
	}

	public static void Close()
	{
		ChampionshipOfficialRewardInfoBoxUI ui = MainUI.GetUI<ChampionshipOfficialRewardInfoBoxUI>(UI.ChampionshipOfficialRewardInfoBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		this.SetFrame();
		if (null != this.unitScrollRectUI)
		{
			// Adds exactly ten rows on each Init call, each applied with no data.
			for (int i = 0; i < 10; i++)
			{
				ChampionshipOfficialRewardItemUI championshipOfficialRewardItemUI = this.unitScrollRectUI.AddItem<ChampionshipOfficialRewardItemUI>();
				championshipOfficialRewardItemUI.Apply();
			}
		}
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo)
	{
		if (null != this.go_Content)
		{
			// Zeroing the local position puts the scrolled list back at its start before the new
			// data shows.
			this.go_Content.transform.localPosition = Vector3.zero;
		}
		if (null != this.unitItemUI_MyReward)
		{
			this.unitItemUI_MyReward.Apply(setInfo.itemTID, setInfo.itemCount);
		}
	}

	private void SetFrame()
	{
		if (null != this.uiFrame)
		{
			this.uiFrame.Init();
		}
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

	[SerializeField]
	private Unit.UnitItemUI unitItemUI_MyReward;

	[SerializeField]
	private GameObject go_Content;

	[SerializeField]
	private Unit.UnitScrollRectUI unitScrollRectUI;

	private ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo;

	public class SetInfo
	{
		/// <summary>
		/// A SetInfo built without setting these fields carries these defaults into Apply.
		/// </summary>
		public int itemTID = 40000001;
		public long itemCount = 99999999L;
	}
}
