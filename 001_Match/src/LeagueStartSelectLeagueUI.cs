using System;
using System.Collections.Generic;
using UnityEngine;

public class LeagueStartSelectLeagueUI : UIBase
{
	#region Serialize
	/// <summary>
	/// (UI) 문자열.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_Strings = null;
	/// <summary>
	/// (세터) 팀 색상을 가진 세터 - 선택 시 배경 이미지.
	/// </summary>
	[SerializeField]
	private ColorSetter teamColorSetter = null;
	/// <summary>
	/// (세터) 일반 색상을 가진 세터.
	/// </summary>
	[SerializeField]
	private ColorSetter normalColorSetter = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// (대리자) 리그 선택됨.
	/// </summary>
	public Action<League.LeagueType> onSelectLeague;
	#endregion Property

	#region Method
	/// <summary>
	/// 초기화.
	/// </summary>
	public override void Init()
	{
		base.Init();

		InitString();
	}
	/// <summary>
	/// 적용.
	/// </summary>
	public void Apply()
	{
		// 선택된 팀의 색상.
		int colorTID							= Manage.Utility.GetTeamColorTID(0);

		ApplyTeamColor(colorTID,				ColorSetter.State.Custom0);
		ApplyTeamColor(colorTID,				ColorSetter.State.Custom1);
		ApplyTeamColor(colorTID,				ColorSetter.State.Custom2);
		ApplyTeamColor(colorTID,				ColorSetter.State.Custom3);

		teamColorSetter.SetColor(ColorSetter.State.Custom0);		// 팀 색상 - nomral
		normalColorSetter.SetColor(ColorSetter.State.Custom0);		// 일반 색상 - nomral

		teamColorSetter.SetColor(ColorSetter.State.Custom2);		// 팀 색상 - select
		normalColorSetter.SetColor(ColorSetter.State.Custom2);		// 일반 색상 - select
	}
	/// <summary>
	/// 팀 색상 적용.
	/// </summary>
	/// <param name="teamColorID"></param>
	/// <param name="state"></param>
	private void ApplyTeamColor(int teamColorID, ColorSetter.State state)
	{
		List<ColorSetter.ColorUnit> list = teamColorSetter.FindUnits(state);
		if (null == list)
			return;

		foreach (var cs in list)
		{
			cs.isRegisterColor = true;
			cs.SetColor(teamColorID);
			cs.Apply();
		}
	}
	/// <summary>
	/// 스트링.
	/// </summary>
	private void InitString()
	{
		Unit.UnitStringUI.Set(unit_Strings, 0, 940004);
		Unit.UnitStringUI.Set(unit_Strings, 1, 940005);
		Unit.UnitStringUI.Set(unit_Strings, 2, 940006);
		Unit.UnitStringUI.Set(unit_Strings, 3, 940007);
		Unit.UnitStringUI.Set(unit_Strings, 4, 940003);
	}
	/// <summary>
	/// 버튼 눌림 - 색.
	/// </summary>
	/// <param name="type"></param>
	private void OnPressedButton(League.LeagueType type)
	{
		// 색.
		ColorSetter.State state = ColorSetter.State.Custom1;
		this.teamColorSetter.SetColor(state);
		this.normalColorSetter.SetColor(state);
	}
	/// <summary>
	/// 버튼 떼어짐 - 색.
	/// </summary>
	/// <param name="type"></param>
	private void OnReleaseButton(League.LeagueType type)
	{
		// 색.
		ColorSetter.State state = ColorSetter.State.Custom0;
		this.teamColorSetter.SetColor(state);
		this.normalColorSetter.SetColor(state);
	}

	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 버튼 눌림.
	/// </summary>
	public void OnPressedNormal()
	{
		OnPressedButton(League.LeagueType.Normal);
	}
	/// <summary>
	/// (이벤트) 버튼 떼어짐.
	/// </summary>
	public void OnReleaseNormal()
	{
		OnReleaseButton(League.LeagueType.Normal);
	}
	/// <summary>
	/// (이벤트) 버튼 클릭됨.
	/// </summary>
	public void OnClickNormal()
	{
		if (null != onSelectLeague)
			onSelectLeague(League.LeagueType.Normal);
	}
	#endregion Event
}
