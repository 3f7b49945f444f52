using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Net;

/// <summary>
/// 마이클럽 옥션 거래 내역 박스 : 산 카드와 판 카드 (판매 방식, 선수, 가격, 결과, 날짜). 열면 두 내역을 요청한다.
/// </summary>
public class MyClubAuctionHistoryBoxUI : UIBase
{
	[SerializeField] Text	txtBuy;			//!< 구매 내역.
	[SerializeField] Text	txtRegist;		//!< 판매 내역.

	public static MyClubAuctionHistoryBoxUI Open()
	{
		MyClubAuctionHistoryBoxUI instance = MainUI.ActiveUI<MyClubAuctionHistoryBoxUI>(UI.MyClubAuctionHistoryBoxUI, new UIResc("MyClub", "MyClubAuctionHistoryBoxUI"), 920, true);
		if (null != instance)
		{
			GProtocol.OnSend_R_AUCTION_HISTORY_BUY();
			GProtocol.OnSend_R_AUCTION_HISTORY_REGIST();
		}
		return instance;
	}

	/// <summary>
	/// 내역의 응답 : isBuy 구매 내역 (아니면 판매 내역).
	/// </summary>
	public static void Apply(bool isBuy, List<AuctionHistory> lst)
	{
		MyClubAuctionHistoryBoxUI instance = MainUI.GetUI<MyClubAuctionHistoryBoxUI>(UI.MyClubAuctionHistoryBoxUI);
		if (null == instance || !instance.isActive)
			return;

		StringBuilder sb = new StringBuilder();
		foreach (AuctionHistory history in lst)
		{
			if (0 < sb.Length) sb.Append('\n');
			sb.AppendFormat("{0} {1} {2} {3} {4}", history.sellType, MyClubAuctionRecruitSceneUI.GetCardName(history.cardTID), Manage.Utility.GetNumberString(history.price), history.state, history.date);
		}
		UIUtil.SetText(isBuy ? instance.txtBuy : instance.txtRegist, sb.ToString());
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
