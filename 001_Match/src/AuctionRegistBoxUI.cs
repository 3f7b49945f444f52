using UnityEngine;
using UnityEngine.UI;
using MyClub;
using Net;

/// <summary>
/// 옥션 등록 박스 : 남은 등록 수, 등록한 카드 (판매 중 : 누르면 취소, 판매가 끝났으면 : 누르면 판매 대금 받기), 인벤토리의 카드.
/// 카드를 고르면 등록 정보 (기준가, 최고 / 평균 / 최저 거래가) 를 받아 카드, 그래프, 키패드에 보이고, 정한 가격에 경매 또는 즉시 구매로 등록한다.
/// </summary>
public class AuctionRegistBoxUI : UIBase
{
	const int TIME_TID = 1;		//!< 등록 기간 (첫 번째).

	[SerializeField] AuctionCardUI		uiCard;			//!< 고른 카드.
	[SerializeField] AuctionBidGraphUI	uiGraph;		//!< 최고 / 평균 / 최저 거래가.
	[SerializeField] AuctionKeypadUI	uiKeypad;		//!< 판매가 입력.
	[SerializeField] Text				txtCount;		//!< 남은 등록 수.
	[SerializeField] Text				txtPrice;		//!< 판매가.
	[SerializeField] GameObject			goRegistList;	//!< 등록한 카드 목록.
	[SerializeField] Button				btnRegistGoods;	//!< 등록한 카드 하나 (목록이 복사해 씀).
	[SerializeField] GameObject			goCardList;		//!< 인벤토리 카드 목록.
	[SerializeField] Button				btnCard;		//!< 인벤토리 카드 하나 (목록이 복사해 씀).

	AuctionRegistInfo	registInfo;
	long				price;

	static AuctionRegistBoxUI active
	{
		get
		{
			AuctionRegistBoxUI instance = MainUI.GetUI<AuctionRegistBoxUI>(UI.AuctionRegistBoxUI);
			return (null != instance && instance.isActive) ? instance : null;
		}
	}

	/// <summary>
	/// 남은 등록 수와 등록한 카드를 요청하고 연다.
	/// </summary>
	public static AuctionRegistBoxUI Open()
	{
		AuctionRegistBoxUI instance = MainUI.ActiveUI<AuctionRegistBoxUI>(UI.AuctionRegistBoxUI, new UIResc("MyClub", "AuctionRegistBoxUI"), 920, true);
		if (null != instance)
		{
			instance.registInfo = null;
			instance.Apply();
			GProtocol.OnSend_R_AUCTION_REGIST_COUNT();
			GProtocol.OnSend_R_AUCTION_REGIST_LIST();
		}
		return instance;
	}

	/// <summary>
	/// 등록 정보의 응답 : 고른 카드, 거래가 그래프, 키패드 (기준가에서).
	/// </summary>
	public static void OnRegistInfo(AuctionRegistInfo info)
	{
		AuctionRegistBoxUI instance = active;
		if (null == instance)
			return;
		instance.registInfo = info;
		instance.uiCard.Apply(Singleton<MyClubManager>.Inst.roster.FindCard(info.cardUID));
		instance.uiGraph.Apply(info.maxPrice, info.avgPrice, info.minPrice);
		instance.uiKeypad.Apply(instance.OnPrice, info.basePrice, info.minPrice, info.maxPrice, true);
	}

	public static void Refresh()
	{
		if (null != active)
			active.Apply();
	}

	void Apply()
	{
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;
		UIUtil.SetText(txtCount, myClubMgr.auctionMgr.remainRegistCount.ToString());
		MyClubAuctionRecruitSceneUI.ApplyList(goRegistList, btnRegistGoods, myClubMgr.auctionMgr.regist.goods, MyClubAuctionRecruitSceneUI.GetGoodsText, OnClickRegistGoods);
		MyClubAuctionRecruitSceneUI.ApplyList(goCardList, btnCard, myClubMgr.roster.GetPlayers(RosterType.Inven), p => p.name, p => GProtocol.OnSend_R_AUCTION_REGIST_INFO(p.cardTID, p.cardUID));
	}

	void OnPrice(long value)
	{
		price = value;
		UIUtil.SetText(txtPrice, Manage.Utility.GetNumberString(value));
	}

	//-- 등록한 카드 : 판매가 끝났으면 (팔렸으면 시간이 0 이다) 판매 대금을 받고, 판매 중이면 취소한다
	void OnClickRegistGoods(AuctionGoods goods)
	{
		if (goods.expireTimer.isExpire)
			GProtocol.OnSend_R_AUCTION_RECV_SELLER(goods.tradeNo);
		else
			GProtocol.OnSend_R_AUCTION_REGIST_CANCEL(goods.tradeNo);
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 고른 카드를 등록 : sellType 판매 방식 (SellType : 경매, 즉시 구매).
	/// </summary>
	public void OnClickRegist(int sellType)
	{
		if (null != registInfo)
			GProtocol.OnSend_R_AUCTION_REGIST(registInfo.cardUID, price, TIME_TID, sellType);
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
