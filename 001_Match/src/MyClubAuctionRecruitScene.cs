/*
 * Runs the club auction's recruit sub-scene and routes every auction reply. Enter draws the
 * recruit screen from the auction manager and asks the server for the first default-list page and
 * the hot issue players. OnRecvMessage hands each reply to its GProtocol reader; some cases also
 * act on boxes directly. After a handled reply it reports a failure, redraws the recruit screen
 * when current is set, and refreshes the bid, regist, interest and buy boxes. Unknown types return
 * before any of this.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;
using MyClub;

/// <summary>
/// class   : MyClubAuctionRecruitScene
/// summary : 마이클럽 경매장 (영입) : 기본 리스트와 이번 주 이슈 선수를 받아 보여준다. 경매장의 응답은 모두 여기서 GProtocol 에 넘겨
///           (MyClub.AuctionManager 에 들어간다) 경매장 화면과 열린 박스를 다시 그린다.
/// </summary>
public class MyClubAuctionRecruitScene : MyClubSubScene
{
	public MyClubAuctionRecruitScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public MyClubAuctionRecruitSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(929195, () => scene.OnBack());

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubAuctionRecruitSceneUI>(MyClubSceneUI.UIType.AuctionRecruitUI);
		// The sub-scene UI can be null here; the requests below are still sent, and replies then
		// skip drawing the screen.
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr.auctionMgr);

		// Asks for page 1 of the default list. Its reply comes back through OnRecvMessage, which
		// redraws the screen.
		GProtocol.OnSend_R_AUCTION_DEFAULT_LIST(1);
		GProtocol.OnSend_R_AUCTION_HOT_ISSUE_PLAYER(0);
	}

	public override bool Back()
	{
		// Back always returns to the Home sub-scene and returns true, so the back press counts as
		// handled.
		scene.ChangeSubScene(MyClubScene.Type.Home);
		return true;
	}

	/// <summary>
	/// 경매장의 응답 (current : 지금 서브씬이 경매장이면 그것) : 실패는 메시지로 알리고, 화면과 열린 박스를 다시 그린다
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader, MyClubAuctionRecruitScene current)
	{
		AuctionManager auctionMgr = Singleton<MyClubManager>.Inst.auctionMgr;
		// recv and cardTID are declared before the switch because more than one case uses them,
		// and all switch sections share one scope.
		AuctionGoodsRecv recv;
		List<AuctionHistory> history;
		int cardTID;
		Result result;
		switch (type)
		{
			// 물품 목록, 이슈 선수
			case PROTOCOL_TYPE.A_AUCTION_DEFAULT_LIST:				result = GProtocol.OnRecv_A_AUCTION_DEFAULT_LIST(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_SEARCH:					result = GProtocol.OnRecv_A_AUCTION_SEARCH(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_SEARCH:			result = GProtocol.OnRecv_A_AUCTION_FAVORITE_SEARCH(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_RECV_HOT_ISSUE_PLAYER:
				AuctionHotIssueInfo hotIssue;
				List<AuctionHotIssueItemInfo> items;
				result = GProtocol.OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(reader, out hotIssue, out items);
				// The hot issue is drawn only when the recruit sub-scene's UI exists. Otherwise
				// the reply is read but not shown.
				if (result.isOK && null != current && null != current.subSceneUI)
					current.subSceneUI.hotIssueUI.Apply(hotIssue, items);
				break;

			// 관심 선수
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_ADD:		result = GProtocol.OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_REMOVE:	result = GProtocol.OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(reader); break;

			// 입찰, 즉시 구매, 입찰한 선수 받기
			case PROTOCOL_TYPE.A_AUCTION_GOODS_INFO:
				AuctionGoodsInfo goodsInfo;
				result = GProtocol.OnRecv_A_AUCTION_GOODS_INFO(reader, out goodsInfo);
				if (result.isOK)
					AuctionBidBoxUI.OnGoodsInfo(goodsInfo);
				break;
			case PROTOCOL_TYPE.A_AUCTION_BID:						result = GProtocol.OnRecv_A_AUCTION_BID(reader, out cardTID); break;
			case PROTOCOL_TYPE.A_AUCTION_BUYOUT:
				result = GProtocol.OnRecv_A_AUCTION_BUYOUT(reader, out cardTID);
				if (result.isOK)
					AuctionBidBoxUI.Close();
				break;
			case PROTOCOL_TYPE.A_AUCTION_BID_LIST:					result = GProtocol.OnRecv_A_AUCTION_BID_LIST(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_RECV_BIDDER:
				result = GProtocol.OnRecv_A_AUCTION_RECV_BIDDER(reader, out recv);
				if (result.isOK)
				{
					// A successful receive drops the trade from the bid list before the message
					// shows the card, its price and isBuy.
					auctionMgr.bid.RemoveGoods(recv.tradeNo);
					MessageBoxUI.Open(MsgType.Ok, string.Format("{0} {1} ({2})", MyClubAuctionRecruitSceneUI.GetCardName(recv.cardTID), Manage.Utility.GetNumberString(recv.bidPrice), recv.isBuy));
				}
				break;

			// 등록, 취소, 판매 대금 받기
			case PROTOCOL_TYPE.A_AUCTION_REGIST_COUNT:				result = GProtocol.OnRecv_A_AUCTION_REGIST_COUNT(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_REGIST_LIST:				result = GProtocol.OnRecv_A_AUCTION_REGIST_LIST(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_REGIST_INFO:
				AuctionRegistInfo registInfo;
				result = GProtocol.OnRecv_A_AUCTION_REGIST_INFO(reader, out registInfo);
				if (result.isOK)
					AuctionRegistBoxUI.OnRegistInfo(registInfo);
				break;
			case PROTOCOL_TYPE.A_AUCTION_REGIST:
				result = GProtocol.OnRecv_A_AUCTION_REGIST(reader, out cardTID);
				if (result.isOK)
				{
					// A successful registration asks for the count and list again. Their replies
					// then update the regist data.
					GProtocol.OnSend_R_AUCTION_REGIST_COUNT();
					GProtocol.OnSend_R_AUCTION_REGIST_LIST();
				}
				break;
			case PROTOCOL_TYPE.A_AUCTION_REGIST_CANCEL:				result = GProtocol.OnRecv_A_AUCTION_REGIST_CANCEL(reader); break;
			case PROTOCOL_TYPE.A_AUCTION_RECV_SELLER:
				result = GProtocol.OnRecv_A_AUCTION_RECV_SELLER(reader, out recv);
				if (result.isOK)
				{
					// A successful payout drops the trade from the regist list. The message shows
					// the bid price, minus commission, giving the reward.
					auctionMgr.regist.RemoveGoods(recv.tradeNo);
					MessageBoxUI.Open(MsgType.Ok, string.Format("{0} {1} - {2} = {3}", MyClubAuctionRecruitSceneUI.GetCardName(recv.cardTID), Manage.Utility.GetNumberString(recv.bidPrice),
						Manage.Utility.GetNumberString(recv.commissionPrice), Manage.Utility.GetNumberString(recv.rewardPrice)));
				}
				break;

			// 거래 내역
			case PROTOCOL_TYPE.A_AUCTION_HISTORY_BUY:
				result = GProtocol.OnRecv_A_AUCTION_HISTORY_BUY(reader, out history);
				MyClubAuctionHistoryBoxUI.Apply(true, history);
				break;
			case PROTOCOL_TYPE.A_AUCTION_HISTORY_REGIST:
				result = GProtocol.OnRecv_A_AUCTION_HISTORY_REGIST(reader, out history);
				MyClubAuctionHistoryBoxUI.Apply(false, history);
				break;

			default:
				// Types this scene does not handle return here, so they get no error message and
				// no redraw.
				return;
		}

		// A failed reply is reported, then still falls through to the redraws below.
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));

		if (null != current && null != current.subSceneUI)
			current.subSceneUI.Apply(auctionMgr);
		// These refreshes run after every handled reply. MyClubAuctionInterestBoxUI.Refresh, for
		// one, does nothing unless its box is active.
		AuctionBidBoxUI.Refresh();
		AuctionRegistBoxUI.Refresh();
		MyClubAuctionInterestBoxUI.Refresh();
		MyClubRecruitAuctionBuyBoxUI.Refresh();
	}
}
