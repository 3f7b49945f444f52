using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 선수 강화 (훈련) 박스 : 마이클럽 카드의 경험치와 훈련 횟수. 경험치를 올리거나, 경험치가 차면 세부 능력치 하나를 훈련함.
/// </summary>
public class PlayerDetailTrainingBoxUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 경험치, 훈련 횟수, 상태, 훈련 포인트, 마지막 훈련 결과.
	[SerializeField] private GameObject	go_ExpUp		= null;		//!< 경험치 올리기 (올릴 수 있을 때).
	[SerializeField] private GameObject	go_StatRoot		= null;		//!< 훈련할 세부 능력치 목록 (훈련할 수 있을 때).
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool	pool;
	private PlayerBase		player;
	private string			lastResult;

	public static PlayerDetailTrainingBoxUI Open(PlayerBase player)
	{
		var ret = MainUI.ActiveUI<PlayerDetailTrainingBoxUI>(UI.PlayerDetailTrainingBoxUI, new UIResc("MyClub", "PlayerDetailTrainingBoxUI"), 920, true);
		if (null != ret)
		{
			ret.player = player;
			ret.lastResult = string.Empty;
			ret.Refresh();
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
		MyClub.Training training = player.myClubInfo.training;
		UIUtil.SetText(text_Info, string.Format("{0} EXP {1}/{2} ({3}%) TRAINING {4}/{5} {6} TP {7} ({8:0%}){9}", player.name, training.exp, training.maxExp,
			training.expPercnet, training.count, training.maxCount, training.state, Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP),
			Singleton<MyClubManager>.Inst.trainingPointRate, lastResult));
		UIUtil.SetActive(go_ExpUp, training.isAbleExpUp);
		UIUtil.SetActive(go_StatRoot, training.isAbleTraining);

		List<PlayerDetailStat> stats = new List<PlayerDetailStat>();
		for (PlayerDetailStat stat = 0; stat < PlayerDetailStat.Max; ++stat)
			stats.Add(stat);
		MyClubListItemUI.Fill(pool, go_StatRoot, stats, s => string.Format("{0} {1}", s, player.GetStat(s)), OnClickStat);
	}

	/// <summary>
	/// (이벤트) 경험치 올리기 버튼 클릭됨.
	/// </summary>
	public void OnClickExpUp()
	{
		GProtocol.OnSend_R_MYCLUB_CARD_EXPUP(player.cardUID, (int)player.myClubInfo.training.state);
	}

	/// <summary>
	/// 세부 능력치 하나를 훈련함.
	/// </summary>
	private void OnClickStat(PlayerDetailStat stat)
	{
		GProtocol.OnSend_R_MYCLUB_CARD_TRAINING(player.cardUID, (int)player.myClubInfo.training.state, (byte)StatUnit.ConvertToType(stat), (byte)stat);
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 경험치 / 훈련 응답 (MyClubSceneProtocol 이 넘김) : 훈련한 능력치는 전과 후를 보여줌.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		var ui = MainUI.GetUI<PlayerDetailTrainingBoxUI>(UI.PlayerDetailTrainingBoxUI);
		Result result;
		if (PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP == type)
			result = GProtocol.OnRecv_A_MYCLUB_CARD_EXPUP(reader);
		else
		{
			CardTrainingResult trainingRes = null;
			result = GProtocol.OnRecv_A_MYCLUB_CARD_TRAINING(reader, ref trainingRes);
			if (result.isOK && null != ui)
				ui.lastResult = string.Format("\n{0} {1} > {2}", trainingRes.detailStat, trainingRes.prevStat, trainingRes.currStat);
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		if (null != ui && ui.isActive)
			ui.Refresh();
		PlayerDetailBoxUI.RefreshOpen();
	}
}
