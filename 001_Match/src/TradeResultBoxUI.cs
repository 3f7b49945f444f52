using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 트레이드 (합성) 결과 : 합성의 가격, 우승 여부, 남은 다시하기. 다시 합성하거나 그 선수를 영입함.
/// </summary>
public class TradeResultBoxUI : UIBase
{
	[SerializeField] private Text text_Info = null;		//!< 합성 결과, 영입한 선수.

	private string recruited;

	public static TradeResultBoxUI Open()
	{
		var ret = MainUI.ActiveUI<TradeResultBoxUI>(UI.TradeResultBoxUI, new UIResc("MyClub", "TradeResultBoxUI"), 920, true);
		if (null != ret)
		{
			ret.recruited = string.Empty;
			ret.Refresh();
		}
		return ret;
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Refresh()
	{
		MyClub.RecruitTradeData trade = Singleton<MyClubManager>.Inst.tradeData;
		UIUtil.SetText(text_Info, string.Format("PRICE {0} {1} RETRY {2}{3}", trade.price, trade.isChampion ? "CHAMPION" : string.Empty, trade.retryCount, recruited));
	}

	/// <summary>
	/// (이벤트) 다시하기 / 영입 버튼 클릭됨.
	/// </summary>
	public void OnClickRetry()		{ GProtocol.OnSend_R_MYCLUB_COMBINATE_RETRY(); }
	public void OnClickRecruit()	{ GProtocol.OnSend_R_MYCLUB_COMBINATE_RECRUIT(); }

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 합성 / 다시하기 / 영입 응답 (MyClubSceneProtocol 이 넘김) : 합성하면 결과가 열리고, 영입한 선수는 인벤토리에.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		PlayerBase card = null;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MYCLUB_COMBINATE:			result = GProtocol.OnRecv_A_MYCLUB_COMBINATE(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY:	result = GProtocol.OnRecv_A_MYCLUB_COMBINATE_RETRY(reader); break;
		default:										result = GProtocol.OnRecv_A_MYCLUB_COMBINATE_RECRUIT(reader, out card); break;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		else
		{
			var ui = (PROTOCOL_TYPE.A_MYCLUB_COMBINATE == type) ? Open() : MainUI.GetUI<TradeResultBoxUI>(UI.TradeResultBoxUI);
			if (null != ui && null != card)
				ui.recruited = "\nRECRUIT " + card.name;
			if (null != ui)
				ui.Refresh();
		}
		SmallCardListBoxUI.RefreshOpen();
	}
}
