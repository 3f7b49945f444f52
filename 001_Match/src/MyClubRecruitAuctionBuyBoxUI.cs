using UnityEngine;
using UnityEngine.UI;
using MyClub;
using Net;

/// <summary>
/// 기한 만료 영입 박스 : 입찰한 카드와 남은 입찰 수. 경매가 끝난 카드는 누르면 받고 (낙찰이면 선수, 아니면 입찰금이 돌아온다),
/// 진행 중인 카드는 입찰 박스를 연다.
/// </summary>
public class MyClubRecruitAuctionBuyBoxUI : UIBase
{
	[SerializeField] Text		txtCount;		//!< 남은 입찰 수.
	[SerializeField] GameObject	goBidList;		//!< 입찰한 카드 목록.
	[SerializeField] Button		btnBidGoods;	//!< 입찰한 카드 하나 (목록이 복사해 씀).

	static MyClubRecruitAuctionBuyBoxUI active
	{
		get
		{
			MyClubRecruitAuctionBuyBoxUI instance = MainUI.GetUI<MyClubRecruitAuctionBuyBoxUI>(UI.MyClubRecruitAuctionBuyBoxUI);
			return (null != instance && instance.isActive) ? instance : null;
		}
	}

	/// <summary>
	/// 입찰한 카드를 요청하고 연다.
	/// </summary>
	public static MyClubRecruitAuctionBuyBoxUI Open()
	{
		MyClubRecruitAuctionBuyBoxUI instance = MainUI.ActiveUI<MyClubRecruitAuctionBuyBoxUI>(UI.MyClubRecruitAuctionBuyBoxUI, new UIResc("MyClub", "MyClubRecruitAuctionBuyBoxUI"), 920, true);
		if (null != instance)
		{
			instance.Apply();
			GProtocol.OnSend_R_AUCTION_BID_LIST();
		}
		return instance;
	}

	public static void Refresh()
	{
		if (null != active)
			active.Apply();
	}

	void Apply()
	{
		AuctionManager auctionMgr = Singleton<MyClubManager>.Inst.auctionMgr;
		UIUtil.SetText(txtCount, string.Format("{0}/{1}", auctionMgr.recruit.remainBicCount, auctionMgr.recruit.maxBidCount));
		MyClubAuctionRecruitSceneUI.ApplyList(goBidList, btnBidGoods, auctionMgr.bid.goods, MyClubAuctionRecruitSceneUI.GetGoodsText, goods =>
		{
			if (goods.expireTimer.isExpire)
				GProtocol.OnSend_R_AUCTION_RECV_BIDDER(goods.tradeNo);
			else
				AuctionBidBoxUI.Open(goods);
		});
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
