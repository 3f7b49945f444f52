using UnityEngine;

/// <summary>
/// 라인업 카드 아이템의 기본 : 카드 루트 아래 정사각 카드(PlayerCard_Normal)에 선수를 보여준다.
/// </summary>
public class BaseLineupCardUI : UIBase
{
	[SerializeField] protected GameObject goCardRoot = null;

	public PlayerCard_Normal normalCardUI { get; private set; }
	public PlayerBase playerBase { get; private set; }
	public bool isShowCard { get; private set; }

	public void Apply(PlayerBase pb, bool isShowCard)
	{
		playerBase = pb;
		this.isShowCard = isShowCard;
		UIUtil.SetActive(goCardRoot, isShowCard && null != pb);
	}

	//!< 정사각 카드가 없으면 카드 루트 아래에 만든다.
	public void SetNormalCard()
	{
		if (null != normalCardUI)
			return;

		normalCardUI = Card.Utility.CreatePlayerCard_Normal(null);
		if (null == normalCardUI)
			return;

		Transform root = (null != goCardRoot) ? goCardRoot.transform : transform;
		normalCardUI.transform.SetParent(root);
		normalCardUI.transform.localScale = Vector3.one;
		normalCardUI.rectTransform.anchoredPosition = Vector2.zero;
	}

	//!< 카드에 현재 선수를 다시 그린다.
	public void RefreshCard()
	{
		if (null == normalCardUI)
			return;
		normalCardUI.SetPlayer(playerBase);
		normalCardUI.SetActive(isShowCard && null != playerBase);
	}
}
