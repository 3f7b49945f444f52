using UnityEngine;
using UnityEngine.UI;
using Unit;

// 정사각 선수 카드 (Small): 선수 유닛과 오버롤.
public class PlayerCard_Normal : PlayerCard_Base
{
	[SerializeField]
	private UnitPlayerUI unit_Player = null;		//!< 이름, 연도, 포지션
	[SerializeField]
	private Text text_Overall = null;				//!< 오버롤
	[SerializeField]
	private UnityEngine.UI.Graphic raycastTarget = null;			//!< 터치 영역

	public override void SetPlayer(PlayerBase pb)
	{
		base.SetPlayer(pb);
		if (null == pb)
			return;
		if (null != unit_Player)
			unit_Player.Apply(pb);
		UIUtil.SetText(text_Overall, pb.overall.ToString());
	}

	//!< 카드 터치 가능 여부
	public void SetRaycastTarget(bool bActive)
	{
		if (null != raycastTarget)
			raycastTarget.raycastTarget = bActive;
	}
}
