using System;
using UnityEngine;

/// <summary>
/// 마이클럽 시즌 경기 선택 박스 : 경기를 어떻게 할지 (직접 플레이 / 관전 / 하이라이트 / 바로 결과) 고른다.
/// </summary>
public class MyClubSeasonMatchSelectBoxUI : UIBase
{
	Action<Match.PlayType> onSelect;

	public static MyClubSeasonMatchSelectBoxUI Open(Action<Match.PlayType> onSelect)
	{
		MyClubSeasonMatchSelectBoxUI instance = MainUI.ActiveUI<MyClubSeasonMatchSelectBoxUI>(UI.MyClubSeasonMatchSelectBoxUI, new UIResc("MyClub", "MyClubSeasonMatchSelectBoxUI"), 920, true);
		if (null != instance)
			instance.onSelect = onSelect;
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 직접 플레이.
	/// </summary>
	public void OnClickPlay()		{ Select(Match.PlayType.Play); }

	/// <summary>
	/// (버튼) 관전.
	/// </summary>
	public void OnClickView()		{ Select(Match.PlayType.View); }

	/// <summary>
	/// (버튼) 하이라이트.
	/// </summary>
	public void OnClickHighlight()	{ Select(Match.PlayType.Highlight); }

	/// <summary>
	/// (버튼) 바로 결과 (경기를 시뮬레이션한다).
	/// </summary>
	public void OnClickQuick()		{ Select(Match.PlayType.Quick); }

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}

	void Select(Match.PlayType playType)
	{
		SetActive(false);
		if (null != onSelect) onSelect(playType);
	}
}
