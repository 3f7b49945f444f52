using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 작은 카드 리스트 : 인벤토리 카드들을 골라 합성 (트레이드) 하거나, 방출해 훈련 포인트 / 스킬 포인트로 바꿈.
/// 열 때 진행 중인 합성의 정보를 받음.
/// </summary>
public class SmallCardListBoxUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 훈련 / 스킬 포인트, 합성 정보.
	[SerializeField] private GameObject	go_CardRoot		= null;		//!< 인벤토리 카드 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool				pool;
	private readonly List<PlayerBase>	picked = new List<PlayerBase>();

	private static MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }

	public static SmallCardListBoxUI Open()
	{
		var ret = MainUI.ActiveUI<SmallCardListBoxUI>(UI.SmallCardListBoxUI, new UIResc("MyClub", "SmallCardListBoxUI"), 920, true);
		if (null != ret)
		{
			ret.picked.Clear();
			ret.Refresh();
			GProtocol.OnSend_R_MYCLUB_COMBINATE_INFO();
		}
		return ret;
	}

	public override void Init()
	{
		base.Init();
		pool = MyClubListItemUI.MakePool(this, go_ItemPrefab);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Refresh()
	{
		UserInfo userInfo = Singleton<UserInfo>.Inst;
		MyClub.RecruitTradeData trade = myClubMgr.tradeData;
		UIUtil.SetText(text_Info, string.Format("TP {0} SP {1} TRADE {2} {3} RETRY {4}", userInfo.GetMoney(MoneyType.MyClubTP), userInfo.GetMoney(MoneyType.MyClubSP),
			trade.price, trade.isChampion ? "CHAMPION" : string.Empty, trade.retryCount));

		picked.RemoveAll(p => RosterType.Inven != (RosterType)p.rosterNO);
		MyClubListItemUI.Fill(pool, go_CardRoot, myClubMgr.roster.GetPlayers(RosterType.Inven), p => (picked.Contains(p) ? "* " : string.Empty) + MyClubListItemUI.CardText(p), OnPick);
	}

	private void OnPick(PlayerBase player)
	{
		if (!picked.Remove(player))
			picked.Add(player);
		Refresh();
	}

	/// <summary>
	/// (이벤트) 합성 버튼 클릭됨 (tradeType : MyClub.RecruitTradeType).
	/// </summary>
	public void OnClickCombine(int tradeType)
	{
		if (0 < picked.Count)
			GProtocol.OnSend_R_MYCLUB_COMBINATE(picked, (byte)tradeType);
	}

	/// <summary>
	/// (이벤트) 방출 버튼 클릭됨 : 훈련 포인트 / 스킬 포인트로.
	/// </summary>
	public void OnClickChangeTP()
	{
		if (0 < picked.Count)
			GProtocol.OnSend_R_MYCLUB_CARD_CHANGE_TRAINING(0, picked.ConvertAll(p => p.cardUID));
	}

	public void OnClickChangeSP()
	{
		if (0 < picked.Count)
			GProtocol.OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT(picked.ConvertAll(p => p.cardUID));
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 열린 박스를 새로 (합성 정보, 합성, 방출 응답 뒤).
	/// </summary>
	public static void RefreshOpen()
	{
		var ui = MainUI.GetUI<SmallCardListBoxUI>(UI.SmallCardListBoxUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
	}

	/// <summary>
	/// 합성 정보 응답 (MyClubSceneProtocol 이 넘김).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_MYCLUB_COMBINATE_INFO(reader);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		RefreshOpen();
	}
}
