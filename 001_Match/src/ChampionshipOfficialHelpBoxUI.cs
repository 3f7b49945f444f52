/*
 * Shows a paged help popup for the official championship, with one tab button per Page entry and a
 * shared head and body text area. Init builds each page's button under group_Button and wires it
 * to OnClickChangePage. Apply stores the SetInfo and opens startTab. ChangePage recolors the old
 * and new tab buttons, and ChangeBody scrolls the content back to the top and swaps in the page's
 * head and body strings. Pages are looked up by casting a Type to an array index, so the pages
 * array must be ordered to match the Type values.
 */
using System;
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChampionshipOfficialHelpBoxUI : UIBase
{
	public static ChampionshipOfficialHelpBoxUI Open(ChampionshipOfficialHelpBoxUI.SetInfo setInfo)
	{
		// A null SetInfo opens nothing and returns null, since Apply reads startTab from it.
		if (setInfo == null)
		{
			return null;
		}
		ChampionshipOfficialHelpBoxUI championshipOfficialHelpBoxUI = MainUI.ActiveUI<ChampionshipOfficialHelpBoxUI>(UI.ChampionshipOfficialHelpBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialHelpBoxUI"), 920, false, false);
		if (null != championshipOfficialHelpBoxUI)
		{
			championshipOfficialHelpBoxUI.Apply(setInfo);
			championshipOfficialHelpBoxUI.SetActive(true);
		}
		return championshipOfficialHelpBoxUI;
	}

	public static void Close()
	{
		ChampionshipOfficialHelpBoxUI ui = MainUI.GetUI<ChampionshipOfficialHelpBoxUI>(UI.ChampionshipOfficialHelpBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		if (null != this.popupFrameUI)
		{
			this.popupFrameUI.Init();
		}
		if (null != this.unitStringUI)
		{
			this.unitStringUI.Apply();
		}
		foreach (ChampionshipOfficialHelpBoxUI.Page page in this.pages)
		{
			if (page != null)
			{
				// Each page gets the shared button container, prefab and click handler, and keeps
				// its own type.
				ChampionshipOfficialHelpBoxUI.Page.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.Page.SetInfo();
				setInfo.type = page.type;
				setInfo.buttonGroup = this.group_Button;
				setInfo.buttonPrefab = this.pageButtonUIPrefab;
				setInfo.onClickButton = new UnityAction<int>(this.OnClickChangePage);
				page.Init(setInfo);
			}
		}
	}

	public override bool Shuts()
	{
		this.ClosePopup();
		return true;
	}

	public void Apply(ChampionshipOfficialHelpBoxUI.SetInfo setInfo)
	{
		this.setInfo = setInfo;
		this.ChangePage(setInfo.startTab);
	}

	public void ClosePopup()
	{
		this.SetActive(false);
	}

	private void ChangePage(ChampionshipOfficialHelpBoxUI.Type tab)
	{
		// Custom0 marks an unselected tab and Custom1 the selected one.
		ColorSetter.State state = ColorSetter.State.Custom0;
		ColorSetter.State state2 = ColorSetter.State.Custom1;
		// On the first call no button is highlighted yet, so nothing is reset. Afterwards
		// prevPageButtonUI ends up holding the tab just highlighted, so the next call can set it
		// back to Custom0.
		if (null == this.prevPageButtonUI)
		{
			this.prevPageButtonUI = this.currentPageButtonUI;
		}
		if (null != this.prevPageButtonUI)
		{
			ColorSetterUtil.SetColorSetter(this.prevPageButtonUI.button, state);
			this.prevPageButtonUI = this.pages[(int)tab].buttonUI;
		}
		this.currentPageButtonUI = this.pages[(int)tab].buttonUI;
		if (null != this.currentPageButtonUI)
		{
			ColorSetterUtil.SetColorSetter(this.currentPageButtonUI.button, state2);
		}
		this.ChangeBody(tab);
	}

	private void ChangeBody(ChampionshipOfficialHelpBoxUI.Type tab)
	{
		if (null != this.rt_Contents)
		{
			// Resetting to zero returns the scrolled text to its start for the new page.
			this.rt_Contents.anchoredPosition = Vector2.zero;
		}
		if (Manage.Utility.IsVaildArrayIndex<ChampionshipOfficialHelpBoxUI.Page>(this.pages, (int)tab))
		{
			UIUtil.SetText(this.text_Head, this.pages[(int)tab].headStringTID);
			UIUtil.SetText(this.text_Body, this.pages[(int)tab].bodyStringTID);
		}
		// Forces the layout to rebuild now, so the new text's size applies in this frame.
		Canvas.ForceUpdateCanvases();
	}

	public void OnClickChangePage(int tab)
	{
		this.ChangePage((ChampionshipOfficialHelpBoxUI.Type)tab);
	}

	[SerializeField]
	private UILabel text_Head;

	[SerializeField]
	private UILabel text_Body;

	[SerializeField]
	private GameObject group_Button;

	[SerializeField]
	private RectTransform rt_Contents;

	[SerializeField]
	private PopupFrameUI popupFrameUI;

	[SerializeField]
	private Unit.UnitStringUI unitStringUI;

	[SerializeField]
	private PageButtonUI pageButtonUIPrefab;

	[SerializeField]
	private ChampionshipOfficialHelpBoxUI.Page[] pages;

	private ChampionshipOfficialHelpBoxUI.SetInfo setInfo;

	private PageButtonUI currentPageButtonUI;

	private PageButtonUI prevPageButtonUI;

	public enum Type
	{
		BaseRule,
		PreRoundRule,
		MainRoundRule,
		Max
	}

	[Serializable]
	private class Page
	{
		public PageButtonUI buttonUI { get; private set; }

		public void Init(ChampionshipOfficialHelpBoxUI.Page.SetInfo setInfo)
		{
			this.type = setInfo.type;
			this.onClickButton = setInfo.onClickButton;
			this.buttonUI = UIBase.MakeUI<PageButtonUI>(setInfo.buttonGroup, new UIResc("Common", string.Empty, "PageButtonUI", setInfo.buttonPrefab), true, false);
			if (null != this.buttonUI)
			{
				// The last argument is false only for the MainRoundRule page.
				this.buttonUI.Apply(this.buttonStringTID, new UnityAction(this.OnClickButton), this.type != ChampionshipOfficialHelpBoxUI.Type.MainRoundRule);
			}
		}

		private void OnClickButton()
		{
			if (this.onClickButton != null)
			{
				// Reports the page's own type as an int. OnClickChangePage casts it back and uses
				// it as an index into pages.
				this.onClickButton((int)this.type);
			}
		}

		public ChampionshipOfficialHelpBoxUI.Type type;

		public int buttonStringTID;

		public int headStringTID;

		public int bodyStringTID;

		private UnityAction<int> onClickButton;

		public class SetInfo
		{
			public ChampionshipOfficialHelpBoxUI.Type type;

			public GameObject buttonGroup;

			public UIBase buttonPrefab;

			public UnityAction<int> onClickButton;
		}
	}

	public class SetInfo
	{
		public ChampionshipOfficialHelpBoxUI.Type startTab;
	}
}
