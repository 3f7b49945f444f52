using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 모드 선택 : vs 컴퓨터 / 랜덤 / 친구, 모드별 전적, 많이 고른 팀 / 승률 / 평균자책점 1위 팀, 통계.
/// </summary>
public class QuickMatchModeSelectUI : UIBase
{
	[SerializeField] Text[]		txtRecords;		//!< 모드별 전적 (vsCom, vsUser, vsFriend).
	[SerializeField] Text		txtMostTeam;	//!< 가장 많이 고른 팀 (R_QUICKMATCH_MAININFO).
	[SerializeField] Text		txtBestWinTeam;	//!< 승률 1위 팀.
	[SerializeField] Text		txtBestERATeam;	//!< 평균자책점 1위 팀.

	public Action<QuickMatchSubScene.Type>	onClickModeSelect;	//!< 모드 선택.
	public Action							onClickStatistics;	//!< 통계.

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	/// <summary>
	/// 모드별 전적, 팀 통계 적용.
	/// </summary>
	public void Apply()
	{
		if (null == txtRecords || null == quickMatchMgr.data || null == quickMatchMgr.matchRecord)
		{
			return;
		}

		QuickMatch.MainMenuInfo info = quickMatchMgr.mainMenuInfo;
		UIUtil.SetText(txtMostTeam, 0 < info.mostTeamTID ? Manage.Utility.GetTeamNameFromTeamTID(info.mostTeamTID) + " " + info.mostCount : "-");
		UIUtil.SetText(txtBestWinTeam, 0 < info.bestWinTeamTID ? Manage.Utility.GetTeamNameFromTeamTID(info.bestWinTeamTID) + " " + info.bestWinRate.ToString("0.000") : "-");
		UIUtil.SetText(txtBestERATeam, 0 < info.bestERATeamTID ? Manage.Utility.GetTeamNameFromTeamTID(info.bestERATeamTID) + " " + info.bestERA.ToString("0.00") : "-");

		for (int i = 0; i < txtRecords.Length && i < quickMatchMgr.matchRecord.Length; ++i)
		{
			QuickMatch.Record record = quickMatchMgr.matchRecord[i];
			if (null == record)
			{
				continue;
			}

			UIUtil.SetText(txtRecords[i], Manage.Utility.GetStringFormat(929121, record.win + record.draw + record.lose, record.win, record.draw, record.lose));
		}
	}

	/// <summary>
	/// (버튼) vs 컴퓨터.
	/// </summary>
	public void OnClickVsCom()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsAI);
	}

	/// <summary>
	/// (버튼) 랜덤 매치.
	/// </summary>
	public void OnClickVsUser()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsUser);
	}

	/// <summary>
	/// (버튼) 친구 매치.
	/// </summary>
	public void OnClickVsFriend()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsFriend);
	}

	/// <summary>
	/// (버튼) 통계.
	/// </summary>
	public void OnClickStatistics()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickStatistics)
		{
			onClickStatistics();
		}
	}

	void ModeSelect(QuickMatchSubScene.Type type)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickModeSelect)
		{
			onClickModeSelect(type);
		}
	}
}
