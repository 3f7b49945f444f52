using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 마이클럽 경매장 (영입) : 경매 물품 (기본 리스트 또는 검색 결과) 과 페이지, 남은 입찰 수, 이번 주 이슈 선수.
/// 물품을 누르면 입찰 박스를, 버튼은 검색 / 관심 선수 / 등록 / 입찰한 선수 / 거래 내역 박스를 연다.
/// </summary>
public class MyClubAuctionRecruitSceneUI : UIBase
{
	[SerializeField] Text						txtPage;		//!< 페이지 (남은 입찰 수).
	[SerializeField] GameObject					goGoodsList;	//!< 물품 목록.
	[SerializeField] Button						btnGoods;		//!< 물품 하나 (목록이 복사해 씀).
	[SerializeField] MyClubAuctionHotIssueScene	hotIssue;		//!< 이번 주 이슈 선수.

	public MyClubAuctionHotIssueScene hotIssueUI { get { return hotIssue; } }

	public void Apply(AuctionManager auctionMgr)
	{
		AuctionManager.Recruit recruit = auctionMgr.recruit;
		UIUtil.SetText(txtPage, string.Format("{0}/{1} ({2}/{3})", recruit.currPage, recruit.maxPage, recruit.remainBicCount, recruit.maxBidCount));
		ApplyList(goGoodsList, btnGoods, recruit.goods, GetGoodsText, goods => AuctionBidBoxUI.Open(goods));
	}

	/// <summary>
	/// 물품 : (입찰했으면 *) 선수, 판매 방식, 시작가 / 최고 입찰가 (입찰 수), 남은 시간.
	/// </summary>
	public static string GetGoodsText(AuctionGoods goods)
	{
		return string.Format("{0}{1} {2} {3} / {4} ({5}) {6}", goods.isRegistBid ? "*" : "", GetCardName(goods.cardTID),
			goods.sellType, Manage.Utility.GetNumberString(goods.startPrice), Manage.Utility.GetNumberString(goods.highPrice), goods.bidCount, Manage.Utility.ToExpireTimerString(goods.remainTimer));
	}

	/// <summary>
	/// 카드 (TID) 의 선수 이름.
	/// </summary>
	public static string GetCardName(int cardTID)
	{
		PlayerData data = PlayerTBL.GetData(cardTID);
		return null != data ? data.name : cardTID.ToString();
	}

	/// <summary>
	/// 목록 : 틀 버튼을 항목마다 (root 의 풀에서) 꺼내 글과 누를 때 할 일을 단다.
	/// </summary>
	public static void ApplyList<T>(GameObject root, Button template, List<T> items, Func<T, string> getText, Action<T> onClick)
	{
		if (null == root || null == template)
			return;
		GameObjectPool pool = root.GetComponent<GameObjectPool>();
		if (null == pool)
		{
			template.gameObject.SetActive(false);
			pool = GameObjectPool.MakeComponent(root, template.gameObject, items.Count);
		}
		pool.Remove(root);
		foreach (T item in items)
		{
			Button button = pool.AddChild<Button>(root);
			UIUtil.SetText(button.GetComponentInChildren<Text>(), getText(item));
			UIUtil.SetButtonAction(button, () => onClick(item));
		}
	}

	/// <summary>
	/// (버튼) 검색, 관심 선수, 등록, 입찰한 선수, 거래 내역.
	/// </summary>
	public void OnClickSearch()		{ AuctionSearchBoxUI.Open(); }
	public void OnClickInterest()	{ MyClubAuctionInterestBoxUI.Open(); }
	public void OnClickRegist()		{ AuctionRegistBoxUI.Open(); }
	public void OnClickBidList()	{ MyClubRecruitAuctionBuyBoxUI.Open(); }
	public void OnClickHistory()	{ MyClubAuctionHistoryBoxUI.Open(); }
}
