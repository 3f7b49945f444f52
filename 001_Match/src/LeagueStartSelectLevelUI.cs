using System;
using UnityEngine;
public class LeagueStartSelectLevelUI : UIBase
{
	#region Serialize
	/// <summary>
	/// (UI) 텍스트.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_Strings = null;
	/// <summary>
	/// (UI) 난이도 스크롤.
	/// </summary>
	[SerializeField]
	private Unit.UnitScrollRectUI unit_LVScroll = null;
	/// <summary>
	/// (UI) 선수 능력치 스크롤.
	/// </summary>
	[SerializeField]
	private Unit.UnitScrollRectUI unit_PRScroll = null;
	/// <summary>
	/// (UI) 경기 인게임 스크롤.
	/// </summary>
	[SerializeField]
	private Unit.UnitScrollRectUI	unit_PSScroll = null;
	#endregion Serialize

	#region Property
	/// <summary>
	/// 리그 매니저.
	/// </summary>
	public LeagueManager leagueMgr
	{
		get
		{
			return Singleton<LeagueManager>.Inst;
		}
	}
	/// <summary>
	/// (대리자) 이전 페이지.
	/// </summary>
	public Action	onPrevPage { get; set; }
	/// <summary>
	/// (대리자) 다음 페이지.
	/// </summary>
	public Action<int> onNextPage { get; set; }
	/// <summary>
	/// 선택된 난이도.
	/// </summary>
	private int selectDifficult { get; set; }
	#endregion Property

	#region Method.
	/// <summary>
	/// 초기화.
	/// </summary>
	public override void Init()
	{
		base.Init();

		// 스트링 적용.
		InitString();
	}
	/// <summary>
	/// 적용.
	/// </summary>
	public void Apply()
	{
		ApplyLevelScroll();
	}

	/// <summary>
	/// 스트링 적용.
	/// </summary>
	private void InitString()
	{
		Unit.UnitStringUI.Set(unit_Strings, 0, 940009);
		Unit.UnitStringUI.Set(unit_Strings, 1, 940010);
		Unit.UnitStringUI.Set(unit_Strings, 2, 940011);
		Unit.UnitStringUI.Set(unit_Strings, 3, 940012);
		Unit.UnitStringUI.Set(unit_Strings, 4, 940013);
		Unit.UnitStringUI.Set(unit_Strings, 5, 940014);
	}
	/// <summary>
	/// 레벨 스크롤 적용.
	/// </summary>
	private void ApplyLevelScroll()
	{
		if (null == unit_LVScroll)
			return;

		unit_LVScroll.RemoveAll();

		var lst = LeagueSettingDifficultTBL.GetList();
		for (int i = 0; i < lst.Count; ++i)
		{
			var lvItem = unit_LVScroll.AddItem<LeagueStartSelectLevelItemUI>();
			if (null != lvItem)
			{
				lvItem.Apply(lst[i]);
				lvItem.onSelectItem = OnSelectLevelItem;
				lvItem.SetSelect(false);
			}
		}

		OnSelectLevelItem((null == lst || 0 >= lst.Count) ? 0 : lst[0].difficult);
	}
	/// <summary>
	/// 난이도 항목 선택됨.
	/// </summary>
	/// <param name="difficult"></param>
	private void OnSelectLevelItem(int difficult)
	{
		if (null == unit_LVScroll)
			return;

		for (int i = 0; i < unit_LVScroll.count; ++i)
		{
			var item = unit_LVScroll.FindItem<LeagueStartSelectLevelItemUI>(i);
			if (null != item)
			{
				item.SetSelect(item.difficult == difficult);
			}
		}

		selectDifficult = difficult;
	}
	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 다음 페이지.
	/// </summary>
	public void OnClickNext()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onNextPage)
			onNextPage(selectDifficult);
	}
	/// <summary>
	/// (이벤트) 이전 페이지.
	/// </summary>
	public void OnClickPrev()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onPrevPage)
			onPrevPage();
	}
	#endregion Event
}
