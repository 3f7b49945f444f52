using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 승패 정보 박스 : 퀵매치 팀별 통계 (내 통계 / 전체 통계) 의 항목 (QuickMatch.StatisticType) 마다 1위 팀과 값, 통계 기준 시각.
/// </summary>
public class QuickMatchStatisticsBoxUI : UIBase
{
	[SerializeField] Text		txtDate;			//!< 통계 기준 시각.
	[SerializeField] Text[]		txtMyTeam;			//!< 내 통계 : 항목별 팀 (StatisticType 순서).
	[SerializeField] Text[]		txtMyValue;			//!< 내 통계 : 항목별 값.
	[SerializeField] Text[]		txtTotalTeam;		//!< 전체 통계 : 항목별 팀.
	[SerializeField] Text[]		txtTotalValue;		//!< 전체 통계 : 항목별 값.

	public DateTime	baseTime { get; private set; }

	#region OPEN/CLOSE
	public static QuickMatchStatisticsBoxUI Open(DateTime baseTime)
	{
		QuickMatchStatisticsBoxUI instance = MainUI.ActiveUI<QuickMatchStatisticsBoxUI>(UI.QuickMatchStatisticsBoxUI, new UIResc("QuickMatch", "QuickMatchStatisticsBoxUI"), 920);
		if (null != instance)
		{
			instance.Init();
			instance.Apply(baseTime);
			instance.SetActive(true);
		}
		return instance;
	}

	public static void Close()
	{
		QuickMatchStatisticsBoxUI instance = MainUI.GetUI<QuickMatchStatisticsBoxUI>(UI.QuickMatchStatisticsBoxUI);
		if (null != instance)
			instance.SetActive(false);
	}
	#endregion

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	public void Apply(DateTime baseTime)
	{
		this.baseTime = baseTime;
		if (null != txtDate) txtDate.text = baseTime.ToString("yyyy.MM.dd HH:mm");

		ApplyStatistic(false, txtMyTeam, txtMyValue);
		ApplyStatistic(true, txtTotalTeam, txtTotalValue);
	}

	static void ApplyStatistic(bool isTotal, Text[] teams, Text[] values)
	{
		QuickMatchManager mgr = Singleton<QuickMatchManager>.Inst;
		int count = Enum.GetValues(typeof(QuickMatch.StatisticType)).Length;
		for (int i = 0; i < count; i++)
		{
			int team = 0;
			string value;
			if (mgr.IsFloat(i))
			{
				float f;
				mgr.GetStatisticsTypeFloat(isTotal, i, out f, out team);
				value = f.ToString("0.00");
			}
			else
			{
				int n;
				mgr.GetStatisticsTypeInt(isTotal, i, out n, out team);
				value = n.ToString();
			}

			if (teams != null && i < teams.Length && null != teams[i])
				teams[i].text = 0 < team ? Manage.Utility.GetTeamNameFromTeamTID(team) : "-";
			if (values != null && i < values.Length && null != values[i])
				values[i].text = 0 < team ? value : "-";
		}
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
