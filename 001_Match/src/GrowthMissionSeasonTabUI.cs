using System;
using UnityEngine;
using UnityEngine.UI;
using Mission;

/// <summary>
/// 성장 미션 시즌 탭 : 시즌 하나. 누르면 그 시즌을 선택.
/// </summary>
public class GrowthMissionSeasonTabUI : UIBase
{
	[SerializeField] private Text		txtSeason;		//!< 시즌 번호.
	[SerializeField] private Toggle		toggle;			//!< 선택 상태.

	public Action<MissionGrowGroupData>	onClickSeason;	//!< 시즌 선택.

	private MissionGrowGroupData		data;

	/// <summary>
	/// 시즌 적용.
	/// </summary>
	public void Apply(MissionGrowGroupData data)
	{
		this.data = data;

		UIUtil.SetText(txtSeason, (null != data) ? data.tID.ToString() : string.Empty);
		Adjust(null);
	}

	/// <summary>
	/// 선택된 시즌 표시.
	/// </summary>
	public void Adjust(MissionGrowGroupData selected)
	{
		if (null != toggle)
		{
			toggle.isOn = (null != data && data == selected);
		}
	}

	/// <summary>
	/// (버튼) 시즌 선택.
	/// </summary>
	public void OnClickSeason()
	{
		if (null != onClickSeason)
		{
			onClickSeason(data);
		}
	}
}
