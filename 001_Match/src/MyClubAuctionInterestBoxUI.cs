using UnityEngine;
using UnityEngine.UI;
using MyClub;
using Net;

/// <summary>
/// 마이클럽 옥션 관심 선수 박스 : 관심 선수 (누르면 뺀다) 와, 고른 포지션으로 검색한 관심 선수의 경매 물품 (누르면 입찰 박스).
/// </summary>
public class MyClubAuctionInterestBoxUI : UIBase
{
	[SerializeField] AuctionSearchPositionSelectorUI	uiPositionSelector;		//!< 포지션 선택.
	[SerializeField] Text								txtPage;				//!< 물품 페이지.
	[SerializeField] GameObject							goInterestCards;		//!< 관심 선수 목록.
	[SerializeField] Button								btnInterestCard;		//!< 관심 선수 하나 (목록이 복사해 씀).
	[SerializeField] GameObject							goInterestGoods;		//!< 물품 목록.
	[SerializeField] Button								btnInterestGoods;		//!< 물품 하나 (목록이 복사해 씀).

	static MyClubAuctionInterestBoxUI active
	{
		get
		{
			MyClubAuctionInterestBoxUI instance = MainUI.GetUI<MyClubAuctionInterestBoxUI>(UI.MyClubAuctionInterestBoxUI);
			return (null != instance && instance.isActive) ? instance : null;
		}
	}

	/// <summary>
	/// 모든 포지션의 관심 선수 물품을 검색하며 연다.
	/// </summary>
	public static MyClubAuctionInterestBoxUI Open()
	{
		MyClubAuctionInterestBoxUI instance = MainUI.ActiveUI<MyClubAuctionInterestBoxUI>(UI.MyClubAuctionInterestBoxUI, new UIResc("MyClub", "MyClubAuctionInterestBoxUI"), 920, true);
		if (null != instance)
		{
			instance.uiPositionSelector.Apply(true);
			instance.Apply();
			instance.OnClickSearch();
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
		AuctionManager.Interest interest = Singleton<MyClubManager>.Inst.auctionMgr.interest;
		UIUtil.SetText(txtPage, string.Format("{0}/{1}", interest.currPage, interest.maxPage));
		MyClubAuctionRecruitSceneUI.ApplyList(goInterestCards, btnInterestCard, interest.cardTIDs, MyClubAuctionRecruitSceneUI.GetCardName, tid => GProtocol.OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(tid));
		MyClubAuctionRecruitSceneUI.ApplyList(goInterestGoods, btnInterestGoods, interest.goods, MyClubAuctionRecruitSceneUI.GetGoodsText, goods => AuctionBidBoxUI.Open(goods));
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 검색 : 고른 포지션의 관심 선수 물품, 첫 페이지.
	/// </summary>
	public void OnClickSearch()
	{
		GProtocol.OnSend_R_AUCTION_FAVORITE_SEARCH(uiPositionSelector.GetSelectedPosition, 1, AuctionSearchBoxUI.sellTypes);
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
