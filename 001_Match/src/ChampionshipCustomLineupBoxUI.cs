using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : the championship's lineup box: shows a team's lineup (one page per tab) and hands the swaps the user makes to the caller
public class ChampionshipCustomLineupBoxUI : UIBase
{
	public enum Page
	{
		Management,		//!< 라인업 편성
		Formation,		//!< 포메이션 편성 (수비 위치 교체)
		Detail,			//!< 선수 상세
		Max
	}

	public class SetInfo
	{
		public Championship.ModeType	modeType;
		public Page						activePage;
		public int						teamTID;
		public Roster					teamRoster;
		public bool						isManageView;			//!< 로스터 관리까지 (false : 라인업만)
		public bool						isSecondView;
		public bool						isManageStorageTab;
		public bool						isManageInvenTab;
		public bool						isUserTeam;
		public bool						isSeconds;
		public bool						isDetailBoxTab;
		public bool						isMyPlayer;
		public Lineup.OnChangePlayer	onSwapPlayer;			//!< 선수 교체
		public Lineup.OnChangePlayer	onSwapPosition;			//!< 수비 위치 교체

		public void Reset()
		{
			modeType = Championship.ModeType.None;
			activePage = Page.Management;
			teamTID = 0;
			teamRoster = null;
			isManageView = false;
			isSecondView = false;
			isManageStorageTab = false;
			isManageInvenTab = false;
			isUserTeam = false;
			isSeconds = false;
			isDetailBoxTab = false;
			isMyPlayer = false;
			onSwapPlayer = null;
			onSwapPosition = null;
		}
	}

	private static SetInfo _setInfo;

	//-- the one set of options callers fill before Open
	public static SetInfo setInfo
	{
		get
		{
			if (null == _setInfo)
				_setInfo = new SetInfo();
			return _setInfo;
		}
	}

	public static ChampionshipCustomLineupBoxUI Open(SetInfo setInfo)
	{
		if (null == setInfo)
			return null;

		ChampionshipCustomLineupBoxUI ui = MainUI.ActiveUI<ChampionshipCustomLineupBoxUI>(UI.ChampionshipCustomLineupBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomLineupBoxUI"), 920, false, false);
		if (null != ui)
		{
			ui.Apply(setInfo);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		ChampionshipCustomLineupBoxUI ui = MainUI.GetUI<ChampionshipCustomLineupBoxUI>(UI.ChampionshipCustomLineupBoxUI);
		if (null != ui)
			ui.SetActive(false);
	}

	[SerializeField] private Text			text_TeamName = null;
	[SerializeField] private Text			text_Overall = null;
	[SerializeField] private Text			text_PlayerCount = null;
	[SerializeField] private GameObject[]	go_Pages = null;			//!< 페이지별 (Page 순서)
	[SerializeField] private GameObject		go_ManageView = null;		//!< 로스터 관리 부분
	[SerializeField] private Button			button_Close = null;
	[SerializeField] private GameObject		go_LineupRoot = null;		//!< 라인업 선수 목록
	[SerializeField] private GameObject		go_ItemPrefab = null;		//!< 목록 한 줄 (My Club 팀 박스의 줄)

	private SetInfo info;
	private GameObjectPool pool;
	private PlayerBase picked;		//!< 먼저 고른 선수

	public override void Init()
	{
		base.Init();
		pool = MyClubListItemUI.MakePool(this, go_ItemPrefab);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		this.info = setInfo;

		if (null != button_Close)
		{
			button_Close.onClick.RemoveAllListeners();
			button_Close.onClick.AddListener(() => SetActive(false));
		}

		picked = null;
		ChangePage(setInfo.activePage);
		UIUtil.SetActive(go_ManageView, setInfo.isManageView);
		Refresh();
	}

	//-- the team's name, overall and player count, and a row for each lineup player (by position)
	public void Refresh()
	{
		if (null == info)
			return;

		UIUtil.SetText(text_TeamName, Manage.Utility.GetTeamNameFromTeamTID(info.teamTID, false, false));

		List<PlayerBase> players = (null == info.teamRoster) ? null : info.teamRoster.GetMainRosterPlayers();
		UIUtil.SetText(text_Overall, (null == players) ? "0" : Manage.Utility.GetAVGOverall(players).ToString());
		UIUtil.SetText(text_PlayerCount, (null == players) ? "0" : players.Count.ToString());
		if (null != players)
			players.Sort(Manage.Utility.CompareByPosition);
		MyClubListItemUI.Fill(pool, go_LineupRoot, players, MyClubListItemUI.CardText, OnPick);
	}

	//-- the open box shows the roster again (after a swap's reply)
	public static void RefreshOpen()
	{
		ChampionshipCustomLineupBoxUI ui = MainUI.GetUI<ChampionshipCustomLineupBoxUI>(UI.ChampionshipCustomLineupBoxUI);
		if (null != ui)
			ui.Refresh();
	}

	//-- a row picked: the second one swaps with the first (players; positions on the formation page)
	private void OnPick(PlayerBase player)
	{
		picked = MyClubListItemUI.Pick(picked, player, (Page.Formation == info.activePage) ? OnSwapPosition : OnSwapPlayer);
	}

	public void OnClickManagement()	{ ChangePage(Page.Management); }
	public void OnClickFormation()	{ ChangePage(Page.Formation); }

	public void ChangePage(Page page)
	{
		if (null != info)
			info.activePage = page;

		if (null == go_Pages)
			return;
		for (int i = 0; i < go_Pages.Length; ++i)
			UIUtil.SetActive(go_Pages[i], i == (int)page);
	}

	//-- the user swapped two players of the roster
	public void OnSwapPlayer(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		if (null != info && null != info.onSwapPlayer)
			info.onSwapPlayer(info.teamRoster, srcUID, srcRoster, dstUID, dstRoster);
	}

	//-- the user swapped the defense positions of two players
	public void OnSwapPosition(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		if (null != info && null != info.onSwapPosition)
			info.onSwapPosition(info.teamRoster, srcUID, srcRoster, dstUID, dstRoster);
	}
}
