using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 선발 투수 선택 팝업 : 라인업의 투수 중 하나를 골라 알림.
/// </summary>
public class QuickMatchSelectSPUI : UIBase
{
	[SerializeField] Text		txtName;		//!< 투수 이름.
	[SerializeField] Text		txtOverall;		//!< 종합 능력치.
	[SerializeField] GameObject	goStarter;		//!< 지금 선발 표시.

	public Action<PlayerBase>	onSelectSP;		//!< 선발 투수 선택.

	private List<PlayerBase>	lstPitchers = new List<PlayerBase>();
	private int					selectIndex;
	private int					starterPitcher;

	/// <summary>
	/// 팀 로스터의 라인업 투수 목록 적용 (지금 선발을 선택).
	/// </summary>
	public void Apply(LineupManageUI.SetInfo setInfo)
	{
		lstPitchers.Clear();
		selectIndex = 0;
		starterPitcher = (null != setInfo) ? setInfo.starterPitcher : 0;

		if (null != setInfo && null != setInfo.teamRoster)
		{
			lstPitchers.AddRange(setInfo.teamRoster.GetPitchers(RosterType.Lineup));
		}

		int index = lstPitchers.FindIndex(pb => pb.pitcherIndex == starterPitcher);
		selectIndex = (0 > index) ? 0 : index;

		Refresh();
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 이전 투수.
	/// </summary>
	public void OnClickPrev()
	{
		Move(-1);
	}

	/// <summary>
	/// (버튼) 다음 투수.
	/// </summary>
	public void OnClickNext()
	{
		Move(1);
	}

	/// <summary>
	/// (버튼) 선택.
	/// </summary>
	public void OnClickSelect()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (0 <= selectIndex && selectIndex < lstPitchers.Count && null != onSelectSP)
		{
			onSelectSP(lstPitchers[selectIndex]);
		}

		SetActive(false);
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}

	void Move(int step)
	{
		if (0 == lstPitchers.Count)
		{
			return;
		}

		int count = lstPitchers.Count;
		selectIndex = ((selectIndex + step) % count + count) % count;
		Refresh();
	}

	void Refresh()
	{
		PlayerBase pb = (0 <= selectIndex && selectIndex < lstPitchers.Count) ? lstPitchers[selectIndex] : null;

		UIUtil.SetText(txtName, (null != pb) ? pb.name : string.Empty);
		UIUtil.SetText(txtOverall, (null != pb) ? pb.overall.ToString() : string.Empty);
		UIUtil.SetActive(goStarter, null != pb && pb.pitcherIndex == starterPitcher);
	}
}
