/*
 * Shows every trait slot of one card as a pooled row and sends a skill level-up request for the
 * clicked slot. Open stores the card, clears the last result and draws. The reply arrives in
 * OnRecvMessage, which records the outcome, redraws an active box and refreshes the player detail
 * box.
 */
using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 옵션 (특성), 스킬 레벨업 박스 : 마이클럽 카드의 특성 슬롯들. 슬롯 하나를 스킬 포인트로 레벨업함.
/// </summary>
public class TeamManageOptionSkillLevelUpBoxUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 카드, 스킬 포인트, 마지막 레벨업 결과.
	[SerializeField] private GameObject	go_SlotRoot		= null;		//!< 특성 슬롯 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool	pool;
	/// <summary>
	/// Set by Open before its first Refresh. Refresh reads its name and attributes without a null
	/// check.
	/// </summary>
	private PlayerBase		player;
	private string			lastResult;

	public static TeamManageOptionSkillLevelUpBoxUI Open(PlayerBase player)
	{
		var ret = MainUI.ActiveUI<TeamManageOptionSkillLevelUpBoxUI>(UI.TeamManageOptionSkillLevelUpBoxUI, new UIResc("MyClub", "TeamManageOptionSkillLevelUpBoxUI"), 920, true);
		if (null != ret)
		{
			ret.player = player;
			// Cleared on every Open, so an outcome from a previous card is not shown.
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
		UIUtil.SetText(text_Info, string.Format("{0} SP {1}{2}", player.name, Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubSP), lastResult));

		MyClub.Attributes attributes = player.myClubInfo.attribute;
		List<MyClub.Attribute> slots = new List<MyClub.Attribute>();
		// Rows run by index from 0 to maxCount - 1, so each slot index up to maxCount gets a row.
		for (int i = 0; i < attributes.maxCount; ++i)
			slots.Add(attributes[i]);
		// The click sends the current card's UID and the row's slotIdx. Nothing changes locally
		// until the reply.
		MyClubListItemUI.Fill(pool, go_SlotRoot, slots, a => string.Format("SLOT {0} {1} Lv{2}", a.slotIdx, a.tID, a.level),
			a => GProtocol.OnSend_R_MYCLUB_CARD_SKILL_LEVELUP(player.cardUID, a.slotIdx));
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 레벨업 응답 (MyClubSceneProtocol 이 넘김) : 성공이면 슬롯이 다음 특성이 됨.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		CardSkillLevelUpResult skillRes;
		// skillRes is read only when the result is OK.
		Result result = GProtocol.OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP(reader, out skillRes);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<TeamManageOptionSkillLevelUpBoxUI>(UI.TeamManageOptionSkillLevelUpBoxUI);
		if (null != ui && ui.isActive)
		{
			if (result.isOK)
				ui.lastResult = string.Format("\nSLOT {0} {1} > {2}", skillRes.slotIdx, skillRes.isSuccess ? "SUCCESS" : "FAIL", skillRes.nextSkillTID);
			ui.Refresh();
		}
		// Runs even on failure, as long as a reply came in.
		PlayerDetailBoxUI.RefreshOpen();
	}
}
