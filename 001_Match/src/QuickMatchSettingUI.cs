using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 경기 설정 팝업 : 이닝 (연승), 구장, 날씨, 시간을 고르고 적용을 누르면 퀵매치 매니저에 넣고 알림.
/// </summary>
public class QuickMatchSettingUI : UIBase
{
	[SerializeField] PopupFrameUI	uiFrame;
	[SerializeField] Text			txtPlayType;	//!< 이닝 (QuickMatchPlayTypeOptionTBL).
	[SerializeField] Text			txtStadium;		//!< 구장 (StadiumTBL 의 쓰는 구장).
	[SerializeField] Text			txtWeather;		//!< 날씨 (QuickMatchWeatherOptionTBL).
	[SerializeField] Text			txtTime;		//!< 시간 (QuickMatchTimeOptionTBL).

	public Action		onClickApply;		//!< 적용.

	private int			playTypeOptionTID;
	private int			stadiumTID;
	private int			weatherOptionTID;
	private int			timeOptionTID;

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	public override void Init()
	{
		base.Init();

		if (null != uiFrame)
			uiFrame.Init();
	}

	public override bool Shuts()
	{
		OnClickCancel();
		return true;
	}

	public override void SetActive(bool value)
	{
		base.SetActive(value);

		if (value && quickMatchMgr.isValid)
		{
			playTypeOptionTID	= quickMatchMgr.playTypeOptionTID;
			stadiumTID			= quickMatchMgr.StadiumTID;
			weatherOptionTID	= quickMatchMgr.weatherOptionTID;
			timeOptionTID		= quickMatchMgr.timeOptionTID;
			Refresh();
		}
	}

	void Refresh()
	{
		var playType	= QuickMatchPlayTypeOptionTBL.GetData(playTypeOptionTID);
		var stadium		= StadiumTBL.GetData(stadiumTID);
		var weather		= QuickMatchWeatherOptionTBL.GetData(weatherOptionTID);
		var time		= QuickMatchTimeOptionTBL.GetData(timeOptionTID);
		var weatherData	= (null != weather) ? WeatherSettingTBL.GetData(weather.weatherTID) : null;
		var timeData	= (null != time) ? TimeSettingTBL.GetData(time.timeTID) : null;

		UIUtil.SetText(txtPlayType, (null != playType) ? Manage.Utility.GetString(playType.playTypeString) : "-");
		UIUtil.SetText(txtStadium, (null != stadium) ? Manage.Utility.GetString(stadium.nameStringTID) : "-");
		UIUtil.SetText(txtWeather, (null != weatherData) ? Manage.Utility.GetString(weatherData.nameTID) : "-");
		UIUtil.SetText(txtTime, (null != timeData) ? Manage.Utility.GetString(timeData.nameTID) : "-");
	}

	/// <summary>
	/// (버튼) 다음 이닝 옵션 (끝이면 처음).
	/// </summary>
	public void OnClickPlayType()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		var next = QuickMatchPlayTypeOptionTBL.GetData(playTypeOptionTID + 1) ?? QuickMatchPlayTypeOptionTBL.GetData(1);
		if (null != next)
			playTypeOptionTID = next.tID;
		Refresh();
	}

	/// <summary>
	/// (버튼) 다음 구장 (쓰는 구장 중, 끝이면 처음).
	/// </summary>
	public void OnClickStadium()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		var lst = StadiumTBL.GetUsableStadiumTIDs();
		if (null != lst && 0 < lst.Count)
			stadiumTID = lst[(lst.IndexOf(stadiumTID) + 1) % lst.Count];
		Refresh();
	}

	/// <summary>
	/// (버튼) 다음 날씨 옵션 (끝이면 처음).
	/// </summary>
	public void OnClickWeather()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		var next = QuickMatchWeatherOptionTBL.GetData(weatherOptionTID + 1) ?? QuickMatchWeatherOptionTBL.GetData(1);
		if (null != next)
			weatherOptionTID = next.tID;
		Refresh();
	}

	/// <summary>
	/// (버튼) 다음 시간 옵션 (끝이면 처음).
	/// </summary>
	public void OnClickTime()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		var next = QuickMatchTimeOptionTBL.GetData(timeOptionTID + 1) ?? QuickMatchTimeOptionTBL.GetData(1);
		if (null != next)
			timeOptionTID = next.tID;
		Refresh();
	}

	/// <summary>
	/// (버튼) 적용 : 고른 값을 넣고 알림.
	/// </summary>
	public void OnClickApply()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		quickMatchMgr.SetPlayType(playTypeOptionTID);
		quickMatchMgr.StadiumTID = stadiumTID;
		quickMatchMgr.SetWeatherType(weatherOptionTID);
		quickMatchMgr.SetTimeType(timeOptionTID);

		if (null != onClickApply)
		{
			onClickApply();
		}
	}

	/// <summary>
	/// (버튼) 취소.
	/// </summary>
	public void OnClickCancel()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
}
