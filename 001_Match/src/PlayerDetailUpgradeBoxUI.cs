using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 선수 개체업 박스 : 훈련을 다 마친 마이클럽 카드를 다음 카드로 올림.
/// </summary>
public class PlayerDetailUpgradeBoxUI : UIBase
{
	[SerializeField] private Text		text_Info	= null;		//!< 카드, 훈련 횟수, 개체업할 수 있는지.
	[SerializeField] private GameObject	go_Upgrade	= null;		//!< 개체업 (할 수 있을 때).

	private PlayerBase player;

	public static PlayerDetailUpgradeBoxUI Open(PlayerBase player)
	{
		var ret = MainUI.ActiveUI<PlayerDetailUpgradeBoxUI>(UI.PlayerDetailUpgradeBoxUI, new UIResc("MyClub", "PlayerDetailUpgradeBoxUI"), 920, true);
		if (null != ret)
		{
			ret.player = player;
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
		MyClub.Training training = player.myClubInfo.training;
		UIUtil.SetText(text_Info, string.Format("{0} {1} {2} TRAINING {3}/{4} UPGRADE {5}", player.name, player.cardTID, player.overall, training.count, training.maxCount, training.isAbleUpgrade));
		UIUtil.SetActive(go_Upgrade, training.isAbleUpgrade);
	}

	/// <summary>
	/// (이벤트) 개체업 버튼 클릭됨.
	/// </summary>
	public void OnClickUpgrade()
	{
		GProtocol.OnSend_R_MYCLUB_CARD_UPGRADE(player.cardUID, (int)player.myClubInfo.training.state);
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 개체업 응답 (MyClubSceneProtocol 이 넘김) : 카드가 새 카드가 됨.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_MYCLUB_CARD_UPGRADE(reader);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<PlayerDetailUpgradeBoxUI>(UI.PlayerDetailUpgradeBoxUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
		PlayerDetailBoxUI.RefreshOpen();
	}
}
