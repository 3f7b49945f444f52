using System;
using UnityEngine;

/// <summary>
/// 라인업 편성 및 포메이션 편성 박스.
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
	#endregion Serialize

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

		ChangePage(info.activePage);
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
	#endregion Event
}
