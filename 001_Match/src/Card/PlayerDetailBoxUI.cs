using System;
using System.Collections.Generic;
using System.Text;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 선수 상세 조회 박스 : 선수 한 명의 정보를 보여줌. 마이클럽의 내 선수는 훈련, 개체업, 특성 레벨업, 보호로 감.
/// </summary>
public class PlayerDetailBoxUI : UIBase
{
	/// <summary>
	/// 보여줄 탭.
	/// </summary>
	public enum UIType
	{
		Stat,		//!< 능력치.
	}

	/// <summary>
	/// 선수 상세 조회 박스에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public bool			isMyPlayer;		//!< 내 선수 여부.
		public PlayerBase	pBase;			//!< 보여줄 선수.
		public UIType		currType;		//!< 보여줄 탭.
		public Action		onClose;		//!< 닫힐 때.
	}

	#region Serialize
	[SerializeField] private PopupFrameUI		frameUI		= null;		//!< ui 프레임.
	[SerializeField] private Unit.UnitPlayerUI	playerUI	= null;		//!< 선수 정보.
	[SerializeField] private GameObject			go_Stat		= null;		//!< 능력치 탭.
	[SerializeField] private Text				text_Info	= null;		//!< 능력치, 컨디션, 훈련, 특성, 보호.
	[SerializeField] private GameObject			go_MyPlayer	= null;		//!< 내 선수의 버튼들.
	#endregion Serialize

	private static SetInfo mSetInfo;

	/// <summary>
	/// 박스에 넘기는 정보 (하나를 같이 씀).
	/// </summary>
	public static SetInfo setInfo
	{
		get
		{
			if (null == mSetInfo)
				mSetInfo = new SetInfo();

			return mSetInfo;
		}
	}

	/// <summary>
	/// 지금 보여주는 정보.
	/// </summary>
	public SetInfo info { get; private set; }

	#region UI
	public static PlayerDetailBoxUI Open(SetInfo info)
	{
		var ret = MainUI.ActiveUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI, new UIResc("In_Common", "BoxUI", "PlayerDetailBoxUI"), 920, true);
		if (null != ret)
			ret.Apply(info);

		return ret;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI);
		if (null != ui && ui.isActive)
			ui.ClosePopup();
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// 선수 정보 적용.
	/// </summary>
	public void Apply(SetInfo info)
	{
		this.info = info;
		if (null == info)
			return;

		if (null != frameUI && null != info.pBase)
			frameUI.SetTitle(info.pBase.name);

		if (null != playerUI)
			playerUI.Apply(info.pBase);

		ApplyTab(info.currType);
		Refresh();
	}

	/// <summary>
	/// 선수 정보 글 (마이클럽 카드면 훈련, 특성, 보호까지).
	/// </summary>
	public void Refresh()
	{
		PlayerBase player = (null != info) ? info.pBase : null;
		UIUtil.SetActive(go_MyPlayer, null != player && info.isMyPlayer && player.IsValidMyClubInfo);
		if (null == player)
			return;

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} {1} {2}", player.name, player.overall, player.conditionState);
		for (PlayerDetailStat stat = 0; stat < PlayerDetailStat.Max; ++stat)
			sb.AppendFormat("\n{0} {1}", stat, player.GetStat(stat));
		if (player.IsValidMyClubInfo)
		{
			MyClub.Training training = player.myClubInfo.training;
			sb.AppendFormat("\nEXP {0}/{1} TRAINING {2}/{3} {4}", training.exp, training.maxExp, training.count, training.maxCount, training.state);
			for (int i = 0; i < player.myClubInfo.attribute.maxCount; ++i)
				sb.AppendFormat("\nSKILL {0} Lv{1}", player.myClubInfo.attribute[i].tID, player.myClubInfo.attribute[i].level);
			if (player.isLock)
				sb.Append("\nLOCK");
		}
		UIUtil.SetText(text_Info, sb.ToString());
	}

	/// <summary>
	/// 탭 표시.
	/// </summary>
	private void ApplyTab(UIType type)
	{
		UIUtil.SetActive(go_Stat, UIType.Stat == type);
	}

	/// <summary>
	/// 닫음 : 닫힐 때 콜백은 한 번만 부름.
	/// </summary>
	private void ClosePopup()
	{
		SetActive(false);

		if (null != info && null != info.onClose)
		{
			Action onClose = info.onClose;
			info.onClose = null;
			onClose();
		}
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		ClosePopup();
	}

	/// <summary>
	/// (이벤트) 내 선수 : 훈련, 개체업, 특성 레벨업 박스를 열거나 보호를 바꿈.
	/// </summary>
	public void OnClickTraining()	{ PlayerDetailTrainingBoxUI.Open(info.pBase); }
	public void OnClickUpgrade()	{ PlayerDetailUpgradeBoxUI.Open(info.pBase); }
	public void OnClickSkill()		{ TeamManageOptionSkillLevelUpBoxUI.Open(info.pBase); }
	public void OnClickLock()		{ GProtocol.OnSend_R_MYCLUB_CARD_LOCK(info.pBase.isLock ? 0 : 1, new List<int> { info.pBase.cardUID }); }

	/// <summary>
	/// 마이클럽 카드가 바뀐 응답 뒤 : 열린 상세 박스를 새로.
	/// </summary>
	public static void RefreshOpen()
	{
		var ui = MainUI.GetUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI);
		if (null != ui && ui.isActive)
			ui.Apply(ui.info);
	}

	/// <summary>
	/// 보호 응답 (MyClubSceneProtocol 이 넘김).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result = GProtocol.OnRecv_A_MYCLUB_CARD_LOCK(reader);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		RefreshOpen();
	}
}
