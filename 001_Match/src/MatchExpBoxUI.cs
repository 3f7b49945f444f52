using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 방출 선수 경험치 박스 : 방출한 카드 수와 그 대신 받은 훈련 포인트 / 스킬 포인트.
/// </summary>
public class MatchExpBoxUI : UIBase
{
	[SerializeField] private Text text_Info = null;		//!< 방출 결과.

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 방출 응답 (MyClubSceneProtocol 이 넘김) : 방출한 카드는 로스터에서 빠지고, 받은 포인트를 보여줌.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		List<int> lst = null;
		string text;
		Result result;
		if (PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_TRAINING == type)
		{
			int getPoint = 0;
			result = GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING(reader, ref lst, ref getPoint);
			text = string.Format("TP +{0} ({1})", getPoint, Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP));
		}
		else
		{
			int reward = 0, remain = 0;
			result = GProtocol.OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT(reader, ref lst, ref reward, ref remain);
			text = string.Format("SP +{0} ({1})", reward, remain);
		}

		if (!result.isOK)
		{
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
			return;
		}

		foreach (int cardUID in lst)
			Singleton<MyClubManager>.Inst.roster.RemoveCard(cardUID);
		var ui = MainUI.ActiveUI<MatchExpBoxUI>(UI.MatchExpBoxUI, new UIResc("MyClub", "MatchExpBoxUI"), 920, true);
		if (null != ui)
			UIUtil.SetText(ui.text_Info, string.Format("{0} CARDS {1}", lst.Count, text));
		SmallCardListBoxUI.RefreshOpen();
	}
}
