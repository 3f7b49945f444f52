using System;
using UnityEngine;

public class LeagueStartSponserUI : UIManager
{
	#region Serialize
	/// <summary>
	/// (Unit) 문자열.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_string = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// (대리자) 팀 선택됨.
	/// </summary>
	public Action<int> onSelectSponser { get; set; }
	#endregion Property

	#region Method
	/// <summary>
	/// 초기화.
	/// </summary>
	public override void Init()
	{
		NewBases(1);

		// UI 초기화.
		base.Init();

		ApplyString();
	}
	/// <summary>
	/// 스트링 적용.
	/// </summary>
	private void ApplyString()
	{
		Unit.UnitStringUI.Set(unit_string,0,940067);
	}
	/// <summary>
	/// (UI) 스폰서 선택.
	/// </summary>
	public void Apply()
	{
	}
	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 다음 단계.
	/// </summary>
	public void OnClickSelectSponser()
	{
		if (null != onSelectSponser)
			onSelectSponser(0);
	}
	#endregion Event
}
