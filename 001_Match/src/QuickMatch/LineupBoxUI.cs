using System;
using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 라인업 편성 및 포메이션 편성 박스 : 라인업 / 인벤토리 / 보관함 선수 목록에서 두 선수를 차례로 고르면
/// 편성 페이지는 선수를, 포메이션 페이지는 포지션을 바꾸자고 연 쪽에 넘김.
/// </summary>
public class LineupBoxUI : UIBase
{
	/// <summary>
	/// 보여줄 페이지.
	/// </summary>
	public enum Page
	{
		Management,		//!< 라인업 편성.
		Formation,		//!< 포메이션 편성.
	}

	/// <summary>
	/// 라인업 박스에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public Page			activePage;				//!< 처음 보여줄 페이지.
		public int			teamTID;				//!< 팀 TID.
		public Roster		teamRoster;				//!< 팀 로스터.
		public bool			isManageView;			//!< 보기만 (편성 불가).
		public bool			isSecondView;			//!< 두 번째로 열린 박스 (위에 겹침).
		public bool			isManageStorageTab;		//!< 보관함 탭 표시.
		public bool			isManageInvenTab;		//!< 인벤토리 탭 표시.
		public bool			isUserTeam;				//!< 유저 팀 여부.
		public bool			isSeconds;				//!< 2군 표시.
		public bool			isDetailBoxTab;			//!< 선수 상세 탭 표시.
		public bool			isMyPlayer;				//!< 내 선수 여부.
		public int			starterPitcher;			//!< 선발 투수 (pitcherIndex).
		public Action		onClose;				//!< 닫힐 때.
		public Action<Roster, int, RosterType, int, RosterType>	onSwapPlayer;		//!< 선수 교체 (로스터, 원래 UID, 원래 로스터, 대상 UID, 대상 로스터).
		public Action<Roster, int, RosterType, int, RosterType>	onSwapPosition;		//!< 포지션 교체.

		/// <summary>
		/// 처음 값으로 되돌림.
		/// </summary>
		public void Reset()
		{
			activePage			= Page.Management;
			teamTID				= 0;
			teamRoster			= null;
			isManageView		= false;
			isSecondView		= false;
			isManageStorageTab	= false;
			isManageInvenTab	= false;
			isUserTeam			= false;
			isSeconds			= false;
			isDetailBoxTab		= false;
			isMyPlayer			= false;
			starterPitcher		= 0;
			onClose				= null;
			onSwapPlayer		= null;
			onSwapPosition		= null;
		}
	}

	#region Serialize
	[SerializeField] private PopupFrameUI		frameUI				= null;		//!< ui 프레임.
	[SerializeField] private Unit.UnitTeamUI	teamUI				= null;		//!< 팀 마크, 이름.
	[SerializeField] private GameObject			go_Management		= null;		//!< 라인업 편성 페이지.
	[SerializeField] private GameObject			go_Formation		= null;		//!< 포메이션 편성 페이지.
	[SerializeField] private GameObject			go_StorageTab		= null;		//!< 보관함 탭.
	[SerializeField] private GameObject			go_InvenTab			= null;		//!< 인벤토리 탭.
	[SerializeField] private GameObject			go_DetailTab		= null;		//!< 선수 상세 탭.
	[SerializeField] private GameObject			go_Seconds			= null;		//!< 2군.
	[SerializeField] private GameObject			go_EditLock			= null;		//!< 편성 불가 표시.
	[SerializeField] private GameObject			go_LineupRoot		= null;		//!< 라인업 선수 목록 (인벤토리 / 보관함 선수는 그 탭 아래).
	[SerializeField] private GameObject			go_ItemPrefab		= null;		//!< 목록 한 줄.
	[SerializeField] private Text				text_Picked			= null;		//!< 고른 선수, 인벤토리 / 보관함 수.
	#endregion Serialize

	private GameObjectPool	pool;
	private PlayerBase		picked;		//!< 먼저 고른 선수.

	private static SetInfo mSetInfo;

	/// <summary>
	/// 박스에 넘기는 정보 (하나를 같이 씀).
	/// </summary>
	public static SetInfo setInfo
	{
		get
		{
			if (null == mSetInfo)
			{
				mSetInfo = new SetInfo();
				mSetInfo.Reset();
			}

			return mSetInfo;
		}
	}

	/// <summary>
	/// 지금 보여주는 정보.
	/// </summary>
	public SetInfo info { get; private set; }

	/// <summary>
	/// 지금 페이지.
	/// </summary>
	public Page currPage { get; private set; }

	#region UI
	public static LineupBoxUI Open(SetInfo info)
	{
		var ret = MainUI.ActiveUI<LineupBoxUI>(UI.LineupBoxUI, new UIResc("In_Common", "BoxUI", "LineupBoxUI"), 920, true);
		if (null != ret)
			ret.Apply(info);

		return ret;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		if (null != ui && ui.isActive)
			ui.ClosePopup();
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();

		pool = MyClubListItemUI.MakePool(this, go_ItemPrefab);
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// 정보 적용.
	/// </summary>
	public void Apply(SetInfo info)
	{
		this.info = info;
		if (null == info)
			return;

		if (null != teamUI)
			teamUI.Apply(info.teamTID);

		UIUtil.SetActive(go_StorageTab, info.isManageStorageTab);
		UIUtil.SetActive(go_InvenTab, info.isManageInvenTab);
		UIUtil.SetActive(go_DetailTab, info.isDetailBoxTab);
		UIUtil.SetActive(go_Seconds, info.isSeconds);
		UIUtil.SetActive(go_EditLock, info.isManageView);

		picked = null;
		ChangePage(info.activePage);
		Refresh();
	}

	/// <summary>
	/// 선수 목록과 고른 선수 다시 표시.
	/// </summary>
	public void Refresh()
	{
		Roster roster = (null != info) ? info.teamRoster : null;
		if (null == roster)
			return;

		List<PlayerBase> lineup = roster.GetPlayers(RosterType.Lineup);
		lineup.Sort(Manage.Utility.CompareByPosition);
		MyClubListItemUI.Fill(pool, go_LineupRoot, lineup, MyClubListItemUI.CardText, OnPick);
		MyClubListItemUI.Fill(pool, go_InvenTab, roster.GetPlayers(RosterType.Inven), MyClubListItemUI.CardText, OnPick);
		MyClubListItemUI.Fill(pool, go_StorageTab, roster.GetPlayers(RosterType.Storage), MyClubListItemUI.CardText, OnPick);
		UIUtil.SetText(text_Picked, string.Format("{0} / INVEN {1}/{2} / FARM {3}/{4}", (null != picked) ? picked.name : "-",
			roster.GetPlayers(RosterType.Inven).Count, roster.invenMaxCount, roster.GetPlayers(RosterType.Storage).Count, roster.storageMaxCount));
	}

	/// <summary>
	/// 선수를 고름 : 두 번째로 고른 선수와 바꾸자고 함 (편성 페이지 : 선수, 포메이션 페이지 : 포지션).
	/// </summary>
	private void OnPick(PlayerBase player)
	{
		picked = MyClubListItemUI.Pick(picked, player, (Page.Formation == currPage) ? SwapPosition : SwapPlayer);
		Refresh();
	}

	/// <summary>
	/// 페이지 바꿈.
	/// </summary>
	public void ChangePage(Page page)
	{
		currPage = page;

		UIUtil.SetActive(go_Management, Page.Management == page);
		UIUtil.SetActive(go_Formation, Page.Formation == page);
	}

	/// <summary>
	/// 선수 교체 요청 : 편성할 수 있을 때만 연 쪽에 넘김.
	/// </summary>
	public void SwapPlayer(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		if (null == info || info.isManageView || null == info.onSwapPlayer)
			return;

		info.onSwapPlayer(info.teamRoster, srcUID, srcRoster, dstUID, dstRoster);
	}

	/// <summary>
	/// 포지션 교체 요청 : 편성할 수 있을 때만 연 쪽에 넘김.
	/// </summary>
	public void SwapPosition(int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		if (null == info || info.isManageView || null == info.onSwapPosition)
			return;

		info.onSwapPosition(info.teamRoster, srcUID, srcRoster, dstUID, dstRoster);
	}

	private void ClosePopup()
	{
		SetActive(false);

		if (null != info && null != info.onClose)
			info.onClose();
	}

	#region Event
	/// <summary>
	/// (이벤트) 라인업 편성 탭 클릭됨.
	/// </summary>
	public void OnClickManagement()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		ChangePage(Page.Management);
	}

	/// <summary>
	/// (이벤트) 포메이션 편성 탭 클릭됨.
	/// </summary>
	public void OnClickFormation()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		ChangePage(Page.Formation);
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		ClosePopup();
	}

	/// <summary>
	/// (이벤트) 선수 상세 버튼 클릭됨 : 고른 선수.
	/// </summary>
	public void OnClickDetail()
	{
		if (null == picked)
			return;

		var detail = PlayerDetailBoxUI.setInfo;
		detail.isMyPlayer = info.isMyPlayer;
		detail.pBase = picked;
		detail.currType = PlayerDetailBoxUI.UIType.Stat;
		detail.onClose = Refresh;
		PlayerDetailBoxUI.Open(detail);
	}

	/// <summary>
	/// (이벤트) 2군 등록 버튼 클릭됨.
	/// </summary>
	public void OnClickSecond()
	{
		SecondLineupRegistUI.Open(info.teamRoster);
	}

	/// <summary>
	/// (이벤트) 컨디션 높이기 버튼 클릭됨 : 고른 선수.
	/// </summary>
	public void OnClickConditionUp()
	{
		if (null != picked)
			MyClubConditionUpBoxUI.Open(picked);
	}

	/// <summary>
	/// (이벤트) 자동 편성 버튼 클릭됨.
	/// </summary>
	public void OnClickAuto()
	{
		GProtocol.OnSend_R_MYCLUB_LINEUP_AUTOSETTING(AutoLineup(info.teamRoster), null);
	}

	/// <summary>
	/// (이벤트) 인벤토리 / 보관함 확장 버튼 클릭됨.
	/// </summary>
	public void OnClickInvenExtend()	{ GProtocol.OnSend_R_MYCLUB_INVENTORY_EXTEND((short)info.teamRoster.invenMaxCount); }
	public void OnClickFarmExtend()		{ GProtocol.OnSend_R_MYCLUB_FARM_EXTEND((short)info.teamRoster.storageMaxCount); }
	#endregion Event

	/// <summary>
	/// 자동 편성 : 라인업의 자리마다 그 포지션이 주 포지션인 선수 (라인업 / 인벤토리) 중 오버롤이 가장 높은 선수, 없으면 그 자리의 선수.
	/// </summary>
	private static List<OptimizerData> AutoLineup(Roster roster)
	{
		List<PlayerBase> lineup = roster.GetPlayers(RosterType.Lineup);
		List<PlayerBase> free = roster.GetPlayers(RosterType.Inven);
		free.AddRange(lineup);

		List<OptimizerData> ret = new List<OptimizerData>();
		foreach (PlayerBase slot in lineup)
		{
			PlayerBase best = free.Contains(slot) ? slot : null;
			foreach (PlayerBase player in free)
			{
				if (player.mainPosition == slot.position && (null == best || best.mainPosition != slot.position || best.overall < player.overall))
					best = player;
			}
			best = best ?? free.Find(p => p.isPitcher == slot.isPitcher);
			if (null == best)
				continue;
			free.Remove(best);
			ret.Add(new OptimizerData(best, slot.position, slot.slotIndex));
		}
		return ret;
	}

	#region Protocol
	/// <summary>
	/// 마이클럽 편성 응답 (MyClubSceneProtocol 이 넘김) : 실패는 메시지, 목록은 새로.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP:				result = GProtocol.OnRecv_A_MYCLUB_LINEUP_SWAP(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP:				result = GProtocol.OnRecv_A_MYCLUB_POSITION_SWAP(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_INVEN:	result = GProtocol.OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_FARM:	result = GProtocol.OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_LINEUP_AUTOSETTING:			result = GProtocol.OnRecv_A_MYCLUB_LINEUP_AUTOSETTING(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_FARM_CHANGE:				result = GProtocol.OnRecv_A_MYCLUB_FARM_CHANGE(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_INVENTORY_EXTEND:			result = GProtocol.OnRecv_A_MYCLUB_INVENTORY_EXTEND(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_FARM_EXTEND:				result = GProtocol.OnRecv_A_MYCLUB_FARM_EXTEND(reader); break;
		default: return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
	}
	#endregion Protocol
}
