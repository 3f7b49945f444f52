using System.Collections.Generic;
using UnityEngine;
using LeagueSeason;

public class LeagueOtherLineupBoxUI : UIManager
{
	#region Serialize
	/// <summary>
	/// ui 프레임.
	/// </summary>
	[SerializeField]
	private PopupFrameUI frameUI = null;
	/// <summary>
	/// (오브젝트) 되돌릴 오브젝트 풀.
	/// </summary>
	[SerializeField]
	private GameObject go_PoolObject = null;
	/// <summary>
	/// (오브젝트) 구단 아이템 루트.
	/// </summary>
	[SerializeField]
	private GameObject go_ItemRoot = null;
	/// <summary>
	/// (오브젝트) 구단 아이템 프리팹.
	/// </summary>
	[SerializeField]
	private GameObject go_ItemPrefab = null;
	#endregion Serialize

	#region UI
	public static LeagueOtherLineupBoxUI Open(int teamTID)
	{
		var ret = MainUI.ActiveUI<LeagueOtherLineupBoxUI>(UI.LeagueOtherLineupBoxUI,
											 new UIResc("League", "LeagueStart", "LeagueOhterLineupBoxUI"), 920, true);

		if (null != ret)
		{
			ret.Apply(teamTID);
		}

		return ret;
	}
	public static void Close()
	{
		var ui = MainUI.GetUI<LeagueOtherLineupBoxUI>(UI.LeagueOtherLineupBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}
	#endregion UI

	#region Property
	/// <summary>
	/// (UI) 라인업.
	/// </summary>
	private LeagueLineupUI lineupUI { get; set; }
	/// <summary>
	/// 오브젝트 풀.
	/// </summary>
	private GameObjectPool goPool { get; set; }
	/// <summary>
	/// 라인업 list.
	/// </summary>
	private List<LeagueOhterLineupItemUI> goList { get; set; }
	/// <summary>
	/// 리그 매니저.
	/// </summary>
	private LeagueManager leagueMgr
	{
		get
		{
			return Singleton<LeagueManager>.Inst;
		}
	}
	/// <summary>
	/// 팀 매니저.
	/// </summary>
	private LeagueSeason.TeamManager teamMgr
	{
		get { return leagueMgr.teamMgr; }
	}
	#endregion Property
	
	#region UIManager
	public override void Init()
	{
		// UI 목록 생성.
		NewBases(1);

		// ui 초기화.
		base.Init();
		// Frame 세팅.
		if (null != frameUI)
			frameUI.Init();

		// 라인업 생성.
		ActiveUI(true);

		// UI 아이템 생성.
		goPool = GameObjectPool.MakeComponent(go_PoolObject, go_ItemPrefab, teamMgr.teamCount);
	}
	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}
	#endregion UIManager

	#region Method
	/// <summary>
	/// ui 표시 / 숨김.
	/// </summary>
	/// <param name="bActive"></param>
	/// <returns></returns>
	private LeagueLineupUI ActiveUI(bool bActive)
	{
		if (null == lineupUI)
		{
			lineupUI = Active<LeagueLineupUI>(0,
														  new UIResc("League", "LeagueStart", "LeagueLineupUI"),
														  gameObject, false, true);
			lineupUI.Init();
		}

		if (null != lineupUI)
		{
			lineupUI.SetActive(bActive);
		}

		return lineupUI;
	}
	/// <summary>
	/// 적용.
	/// </summary>
	/// <param name="teamTID"></param>
	public void Apply(int teamTID)
	{
		ApplyTeamList(teamTID);
		if (null != lineupUI)
			lineupUI.Apply(teamTID);
		if (null != frameUI)
		{
			frameUI.SetTeamLogoByTeamTID(teamTID);
			frameUI.SetTitle(940063);
		}
	}
	/// <summary>
	/// 팀 리스트 적용.
	/// </summary>
	/// <param name="selectTeamTID"></param>
	private void ApplyTeamList(int selectTeamTID)
	{
		if (null == goList)
			goList = new List<LeagueOhterLineupItemUI>();

		// 초기화.
		goList.Clear();
		goPool.Remove(go_ItemRoot);

		// 새로 뿌림.
		for (int i = 0, maxTeam = teamMgr.teamCount; i < maxTeam; ++i)
		{
			var team = teamMgr.GetTeamByIndex(i);
			if (null == team)
				continue;

			var ui = goPool.AddChild<LeagueOhterLineupItemUI>(go_ItemRoot.transform);
			if (null != ui)
			{
				ui.Apply(team.teamTID, team.isUserTeam);
				ui.SetSelect(selectTeamTID);
				ui.onClickItem = OnSelectTeamItem;
				goList.Add(ui);
			}
		}
	}
	/// <summary>
	/// 구단 아이템이 선택됨.
	/// </summary>
	/// <param name="teamTID"></param>
	private void OnSelectTeamItem(int teamTID)
	{
		if (null != lineupUI)
			lineupUI.ApplyTeam(teamTID);
		if (null != frameUI)
			frameUI.SetTeamLogoByTeamTID(teamTID);
		if (null != goList)
		{
			for (int i = 0; i < goList.Count; ++i)
			{
				goList[i].SetSelect(teamTID);
			}
		}
	}
	/// <summary>
	/// 팝업을 닫음.
	/// </summary>
	private void ClosePopup()
	{
		SetActive(false);
	}
	#endregion Method

	#region Event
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
