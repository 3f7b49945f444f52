using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;
using Net;

/// <summary>
/// 옥션 입찰 박스 : 물품 하나 (판매 방식, 시작가 / 최고 입찰가, 남은 시간) 와 그 상세 (카드, 최고 / 평균 / 최저 거래가 그래프).
/// 키패드로 정한 가격에 입찰하거나 즉시 구매하고, 카드의 선수를 관심 선수로 넣고 뺀다.
/// </summary>
public class AuctionBidBoxUI : UIBase
{
	[SerializeField] AuctionPopupCardUI	uiCard;			//!< 카드.
	[SerializeField] AuctionBidGraphUI	uiGraph;		//!< 최고 / 평균 / 최저 거래가.
	[SerializeField] AuctionKeypadUI	uiKeypad;		//!< 입찰가 입력.
	[SerializeField] Text				txtGoods;		//!< 물품.
	[SerializeField] Text				txtPrice;		//!< 입찰가.
	[SerializeField] Text				txtInterest;	//!< 관심 선수이면 *.

	AuctionGoods	goods;
	long			price;

	static AuctionBidBoxUI active
	{
		get
		{
			AuctionBidBoxUI instance = MainUI.GetUI<AuctionBidBoxUI>(UI.AuctionBidBoxUI);
			return (null != instance && instance.isActive) ? instance : null;
		}
	}

	/// <summary>
	/// 물품의 상세를 요청하고 연다.
	/// </summary>
	public static AuctionBidBoxUI Open(AuctionGoods goods)
	{
		AuctionBidBoxUI instance = MainUI.ActiveUI<AuctionBidBoxUI>(UI.AuctionBidBoxUI, new UIResc("MyClub", "AuctionBidBoxUI"), 920, true);
		if (null != instance)
		{
			instance.goods = goods;
			instance.Apply();
			GProtocol.OnSend_R_AUCTION_GOODS_INFO(goods.tradeNo);
		}
		return instance;
	}

	/// <summary>
	/// 상세의 응답 : 카드, 거래가 그래프, 키패드 (최고 입찰가에서, 최저 / 최고 거래가 키).
	/// </summary>
	public static void OnGoodsInfo(AuctionGoodsInfo info)
	{
		AuctionBidBoxUI instance = active;
		if (null == instance)
			return;
		instance.uiCard.Apply(info.playerBase);
		instance.uiGraph.Apply(info.maxPrice, info.avgPrice, info.minPrice);
		instance.uiKeypad.Apply(instance.OnPrice, Math.Max(instance.goods.highPrice, instance.goods.startPrice), info.minPrice, info.maxPrice, true);
	}

	public static void Refresh()
	{
		if (null != active)
			active.Apply();
	}

	public static void Close()
	{
		if (null != active)
			active.SetActive(false);
	}

	void Apply()
	{
		UIUtil.SetText(txtGoods, MyClubAuctionRecruitSceneUI.GetGoodsText(goods));
		UIUtil.SetText(txtInterest, Singleton<MyClubManager>.Inst.auctionMgr.interest.IsInterest(goods.cardTID) ? "*" : string.Empty);
	}

	void OnPrice(long value)
	{
		price = value;
		UIUtil.SetText(txtPrice, Manage.Utility.GetNumberString(value));
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 입찰 : 키패드의 가격.
	/// </summary>
	public void OnClickBid()		{ GProtocol.OnSend_R_AUCTION_BID(goods.tradeNo, price); }

	/// <summary>
	/// (버튼) 즉시 구매 : 판매가 (시작가).
	/// </summary>
	public void OnClickBuyOut()		{ GProtocol.OnSend_R_AUCTION_BUYOUT(goods.tradeNo, goods.startPrice); }

	/// <summary>
	/// (버튼) 관심 선수 넣기 / 빼기.
	/// </summary>
	public void OnClickInterest()
	{
		if (Singleton<MyClubManager>.Inst.auctionMgr.interest.IsInterest(goods.cardTID))
			GProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(goods.cardTID);
		else
			GProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(goods.cardTID);
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
