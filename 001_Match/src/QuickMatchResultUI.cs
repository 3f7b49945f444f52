using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;

/// <summary>
/// 퀵매치 결과 : 두 팀과 점수, 내 팀의 승/무/패. 정해진 시간 안에 재경기를 고를 수 있음.
/// </summary>
public class QuickMatchResultUI : UIBase
{
	const float		rematchTime = 10f;		//!< 재경기를 고를 수 있는 시간 (초).

	[SerializeField] UnitTeamUI		unitAway;		//!< 원정 팀.
	[SerializeField] UnitTeamUI		unitHome;		//!< 홈 팀.
	[SerializeField] Text			txtAwayScore;	//!< 원정 점수.
	[SerializeField] Text			txtHomeScore;	//!< 홈 점수.
	[SerializeField] GameObject		goWin;			//!< 승.
	[SerializeField] GameObject		goDraw;			//!< 무.
	[SerializeField] GameObject		goLose;			//!< 패.
	[SerializeField] Button			btnRematch;		//!< 재경기.
	[SerializeField] Text			txtTimer;		//!< 남은 시간.

	public Action		onRematch;		//!< 재경기.
	public Action		onNewMatch;		//!< 새 경기.

	private float		remainTime;
	private bool		isTimer;

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	/// <summary>
	/// 경기 결과 적용.
	/// </summary>
	public void SetResult(Match.DataManager dataMgr)
	{
		Match.GameResult result = (null != dataMgr) ? dataMgr.gameResult : null;
		if (null == result)
		{
			return;
		}

		if (null != unitAway) unitAway.Apply(dataMgr.awayTeamTID);
		if (null != unitHome) unitHome.Apply(dataMgr.homeTeamTID);

		UIUtil.SetText(txtAwayScore, result.awayScore.ToString());
		UIUtil.SetText(txtHomeScore, result.homeScore.ToString());

		int delta = (quickMatchMgr.MyTeamField == FieldType.Away) ? result.awayDeltaScore : result.homeDeltaScore;
		UIUtil.SetActive(goWin, 0 < delta);
		UIUtil.SetActive(goDraw, 0 == delta);
		UIUtil.SetActive(goLose, 0 > delta);
	}

	/// <summary>
	/// 재경기 시간 시작.
	/// </summary>
	public void SetTimer()
	{
		remainTime = rematchTime;
		isTimer = true;

		UIUtil.SetButtonEnabled(btnRematch, true);
		RefreshTimer();
	}

	void Update()
	{
		if (!isTimer)
		{
			return;
		}

		remainTime -= Time.deltaTime;
		if (0f >= remainTime)
		{
			remainTime = 0f;
			isTimer = false;
			UIUtil.SetButtonEnabled(btnRematch, false);
		}

		RefreshTimer();
	}

	void RefreshTimer()
	{
		UIUtil.SetText(txtTimer, Mathf.CeilToInt(remainTime).ToString());
	}

	public override bool Shuts()
	{
		// 결과 화면에서는 뒤로가기 대신 새 경기.
		if (!isActive)
		{
			return false;
		}

		OnClickNewMatch();
		return true;
	}

	/// <summary>
	/// (버튼) 재경기.
	/// </summary>
	public void OnClickRematch()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (!isTimer)
		{
			return;
		}

		isTimer = false;
		if (null != onRematch)
		{
			onRematch();
		}
	}

	/// <summary>
	/// (버튼) 새 경기.
	/// </summary>
	public void OnClickNewMatch()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		isTimer = false;
		if (null != onNewMatch)
		{
			onNewMatch();
		}
	}
}
