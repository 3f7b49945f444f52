using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 팀 정보 보기 (스카우트) : 팀 마크와 이름, 창단 연도, 우승 횟수, 즐겨찾기.
/// </summary>
public class TeamInformationUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI				= null;		//!< ui 프레임.
	[SerializeField] private Unit.UnitTeamUI teamUI				= null;		//!< 팀 마크, 이름.
	[SerializeField] private Text			text_Foundation		= null;		//!< 창단 연도.
	[SerializeField] private Text			text_Championship	= null;		//!< 우승 횟수.
	[SerializeField] private Toggle			toggle_Bookmark		= null;		//!< 즐겨찾기.
	#endregion Serialize

	public Action<int>	onClickFormationView;		//!< 포메이션 보기 (팀 TID).
	public Action<int>	onClickSelectTeam;			//!< 팀 선택 (팀 TID).
	public Action<int>	onAddBookmark;				//!< 즐겨찾기 추가 (팀 TID).
	public Action<int>	onDelBookmark;				//!< 즐겨찾기 삭제 (팀 TID).
	public Action		onClickClose;				//!< 닫힘.

	/// <summary>
	/// 보고 있는 팀.
	/// </summary>
	public int teamTID { get; private set; }

	private QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	#region UI
	/// <summary>
	/// 팀 정보를 열음 : 콜백은 연 쪽에서 다시 설정함.
	/// </summary>
	public static TeamInformationUI Open(int teamTID)
	{
		var ret = MainUI.ActiveUI<TeamInformationUI>(UI.TeamInfoUI, new UIResc("QuickMatch", "TeamInformationUI"), 920, true);
		if (null != ret)
			ret.Apply(teamTID);

		return ret;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<TeamInformationUI>(UI.TeamInfoUI);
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
	/// 팀 적용.
	/// </summary>
	public void Apply(int teamTID)
	{
		this.teamTID = teamTID;

		onClickFormationView	= null;
		onClickSelectTeam		= null;
		onAddBookmark			= null;
		onDelBookmark			= null;
		onClickClose			= null;

		if (null != teamUI)
			teamUI.Apply(teamTID);

		TeamListData data = TeamListTBL.GetData(teamTID);
		UIUtil.SetText(text_Foundation, (null != data) ? data.foundationYear.ToString() : string.Empty);
		UIUtil.SetText(text_Championship, (null != data) ? data.championshipCount.ToString() : string.Empty);

		ApplyBookmark();
	}

	/// <summary>
	/// 즐겨찾기 표시 갱신.
	/// </summary>
	public void ApplyBookmark()
	{
		if (null != toggle_Bookmark)
			toggle_Bookmark.isOn = quickMatchMgr.IsBookmarkID(teamTID);
	}

	private void ClosePopup()
	{
		SetActive(false);

		if (null != onClickClose)
			onClickClose();
	}

	#region Event
	/// <summary>
	/// (이벤트) 포메이션 보기 클릭됨.
	/// </summary>
	public void OnClickFormationView()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onClickFormationView)
			onClickFormationView(teamTID);
	}

	/// <summary>
	/// (이벤트) 팀 선택 클릭됨.
	/// </summary>
	public void OnClickSelectTeam()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		Action<int> onSelect = onClickSelectTeam;
		ClosePopup();
		if (null != onSelect)
			onSelect(teamTID);
	}

	/// <summary>
	/// (이벤트) 즐겨찾기 클릭됨 : 켜져 있으면 삭제, 꺼져 있으면 추가.
	/// </summary>
	public void OnClickBookmark()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (quickMatchMgr.IsBookmarkID(teamTID))
		{
			if (null != onDelBookmark)
				onDelBookmark(teamTID);
		}
		else
		{
			if (null != onAddBookmark)
				onAddBookmark(teamTID);
		}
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
