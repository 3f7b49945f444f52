/*
 * A popup with one page object per PageType, switched by its buttons, and three texts showing the
 * round interval, shutdown and single-game minutes. Open gets or creates the UI through MainUI,
 * fills it from a SetInfo and shows it; Close and Shuts only hide it. Apply keeps the SetInfo, and
 * ChangePage writes the chosen page back into it, so reopening with the same object shows the last
 * page picked.
 */
using UnityEngine;
using UnityEngine.UI;

//-- Desc : the custom championship's rule box: one page per kind of rule, with the room's time limits
public class ChampionshipCustomHelpBoxUI : UIBase
{
	public enum PageType
	{
		BaseRule,		//!< 기본 규칙
		TimeRule,		//!< 시간 규칙
		Max
	}

	public class SetInfo
	{
		public int			maxTime;			//!< 라운드 간격 (분)
		public int			shutdownTime;		//!< 종료 시간 (분)
		public int			singlePlayTime;		//!< 한 경기 시간 (분)
		public PageType		currentPageType;
	}

	public static ChampionshipCustomHelpBoxUI Open(SetInfo setInfo)
	{
		if (null == setInfo)
			return null;

		ChampionshipCustomHelpBoxUI ui = MainUI.ActiveUI<ChampionshipCustomHelpBoxUI>(UI.ChampionshipCustomHelpBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomHelpBoxUI"), 920, false, false);
		if (null != ui)
		{
			ui.Apply(setInfo);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		ChampionshipCustomHelpBoxUI ui = MainUI.GetUI<ChampionshipCustomHelpBoxUI>(UI.ChampionshipCustomHelpBoxUI);
		if (null != ui)
			ui.SetActive(false);
	}

	[SerializeField] private GameObject[]	go_Pages = null;			//!< 페이지별 (PageType 순서)
	[SerializeField] private Button[]		button_Pages = null;		//!< 페이지 버튼 (PageType 순서)
	[SerializeField] private Text			text_MaxTime = null;
	[SerializeField] private Text			text_ShutdownTime = null;
	[SerializeField] private Text			text_SinglePlayTime = null;
	[SerializeField] private Button			button_Close = null;

	private SetInfo setInfo;

	public override void Init()
	{
		base.Init();

		if (null != button_Pages)
		{
			for (int i = 0; i < button_Pages.Length; ++i)
			{
				// The page is copied to a local on each pass so each lambda captures its own value
				// and not the shared loop counter; button i opens page i, so button_Pages must
				// follow PageType order.
				PageType page = (PageType)i;
				if (null != button_Pages[i])
					button_Pages[i].onClick.AddListener(() => ChangePage(page));
			}
		}
		if (null != button_Close)
			button_Close.onClick.AddListener(() => SetActive(false));
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		this.setInfo = setInfo;

		UIUtil.SetText(text_MaxTime, setInfo.maxTime.ToString());
		UIUtil.SetText(text_ShutdownTime, setInfo.shutdownTime.ToString());
		UIUtil.SetText(text_SinglePlayTime, setInfo.singlePlayTime.ToString());
		ChangePage(setInfo.currentPageType);
	}

	public void ChangePage(PageType page)
	{
		if (null != setInfo)
			setInfo.currentPageType = page;

		if (null == go_Pages)
			return;
		// Only the page whose index equals page is shown; Max or any other out-of-range value
		// hides every page.
		for (int i = 0; i < go_Pages.Length; ++i)
			UIUtil.SetActive(go_Pages[i], i == (int)page);
	}
}
