using System.Collections.Generic;
using UnityEngine;
using MyClub;

/// <summary>
/// 옥션 검색 박스 : 포지션 (전체 / 투수 / 타자, 또는 포지션마다) 을 골라 경매장을 검색한다 (경매와 즉시 구매 모두).
/// </summary>
public class AuctionSearchBoxUI : UIBase
{
	/// <summary>
	/// 검색하는 판매 방식 : 경매, 즉시 구매.
	/// </summary>
	public static readonly List<byte> sellTypes = new List<byte> { (byte)SellType.Bid, (byte)SellType.BuyOut };

	[SerializeField] AuctionSearchPositionSelectorUI	uiPositionSelector;		//!< 포지션 선택.

	public static AuctionSearchBoxUI Open()
	{
		AuctionSearchBoxUI instance = MainUI.ActiveUI<AuctionSearchBoxUI>(UI.AuctionSearchBoxUI, new UIResc("MyClub", "AuctionSearchBoxUI"), 920, true);
		if (null != instance)
			instance.uiPositionSelector.Apply(true);
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 검색 : 고른 포지션의 첫 페이지.
	/// </summary>
	public void OnClickOk()
	{
		Net.GProtocol.OnSend_R_AUCTION_SEARCH(uiPositionSelector.GetSelectedPosition, 1, sellTypes);
		SetActive(false);
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
