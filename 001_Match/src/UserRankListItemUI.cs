/*
 * Fills one weekly ranking row with the rank, emblem, name, point text and expected reward. When
 * the row is clicked, it reports its list index to the listener.
 */
using System;
using UnityEngine;
using Lorrotix.UI;
using Unit;

/// <summary>
/// 주간랭킹 목록의 유저 한 줄 : 순위, 엠블럼, 이름, 포인트, 예상 보상
/// </summary>
public class UserRankListItemUI : UIBase
{
	[SerializeField]	private UILabel		label_Rank		= null;
	[SerializeField]	private UISprite	image_Emblem	= null;
	[SerializeField]	private UILabel		label_Name		= null;
	[SerializeField]	private UILabel		label_Point		= null;
	[SerializeField]	private UnitItemUI	uiReward		= null;
	[SerializeField]	private GameObject	go_EmptyReward	= null;	//!< 보상 없음

	public Action<int>	onClickLineup;	//!< 목록 인덱스

	private int	index;

	public void Apply(int index, int accountID, int emblemTID, string name, string point, int rank, ItemUnitEx reward)
	{
		// The index is kept so that OnClickLineup can tell the listener which row was clicked.
		this.index = index;

		UIUtil.SetText(label_Rank, Manage.Utility.GetMoneyText(rank));
		UIUtil.SetImage(image_Emblem, Manage.Emblem.Utility.GetUserEmblem(emblemTID), true);
		UIUtil.SetText(label_Name, name);
		UIUtil.SetText(label_Point, point);

		// A null reward, or one that is not valid, hides the reward item and shows the
		// empty-reward object instead.
		bool hasReward = (null != reward && reward.isValid);
		UIUtil.SetActive(uiReward, hasReward);
		UIUtil.SetActive(go_EmptyReward, !hasReward);
		if (hasReward)
			uiReward.Apply(reward, UnitItemUI.NameType.NAMExCOUNT);
	}

	public void OnClickLineup()
	{
		// With no listener set, the click does nothing.
		if (null != onClickLineup)
			onClickLineup(index);
	}
}
