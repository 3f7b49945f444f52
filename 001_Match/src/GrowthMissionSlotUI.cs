using System;
using UnityEngine;
using UnityEngine.UI;
using Mission;

/// <summary>
/// 성장 미션 슬롯 : 미션 하나 (순서, 상태, 진행도). 누르면 선택, 보상 상태에서 버튼을 누르면 액션.
/// </summary>
public class GrowthMissionSlotUI : UIBase
{
	[SerializeField] private Text		txtNo;			//!< 미션 순서.
	[SerializeField] private Text		txtCount;		//!< 진행도.
	[SerializeField] private GameObject	goLock;			//!< 잠김.
	[SerializeField] private GameObject	goDoing;		//!< 진행 중.
	[SerializeField] private GameObject	goReward;		//!< 보상 받기.
	[SerializeField] private GameObject	goComplete;		//!< 완료.
	[SerializeField] private GameObject	goSelect;		//!< 선택됨.
	[SerializeField] private GameObject	goLine;			//!< 다음 미션으로 이어지는 줄 (마지막 미션은 숨김).

	public Action<GrowthBase>	onClickAction;		//!< 슬롯 버튼 (보상 등).
	public Action<GrowthBase>	onClickSlot;		//!< 슬롯 선택.

	private GrowthBase			data;

	public override void Init()
	{
		base.Init();

		data = null;
		UIUtil.SetActive(goSelect, false);
	}

	/// <summary>
	/// 미션 적용.
	/// </summary>
	public void Apply(GrowthBase data, bool isLastMission)
	{
		this.data = data;

		GrowthState state = (null != data) ? data.state : GrowthState.None;

		UIUtil.SetText(txtNo, (null != data) ? data.orderBy.ToString() : string.Empty);
		UIUtil.SetText(txtCount, (null != data) ? string.Format("{0}/{1}", data.count, data.maxCount) : string.Empty);

		UIUtil.SetActive(goLock, state == GrowthState.Lock);
		UIUtil.SetActive(goDoing, state == GrowthState.Doing);
		UIUtil.SetActive(goReward, state == GrowthState.Reward);
		UIUtil.SetActive(goComplete, state == GrowthState.Complete);
		UIUtil.SetActive(goLine, !isLastMission);
		UIUtil.SetActive(goSelect, false);
	}

	/// <summary>
	/// 선택된 미션 표시 (null : 선택 없음).
	/// </summary>
	public void Adjust(GrowthBase selected)
	{
		UIUtil.SetActive(goSelect, null != data && data == selected);
	}

	/// <summary>
	/// (버튼) 슬롯 선택.
	/// </summary>
	public void OnClickSlot()
	{
		if (null != onClickSlot)
		{
			onClickSlot(data);
		}
	}

	/// <summary>
	/// (버튼) 슬롯 액션.
	/// </summary>
	public void OnClickAction()
	{
		if (null != onClickAction)
		{
			onClickAction(data);
		}
	}
}
