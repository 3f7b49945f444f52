/*
 * Shows a roster's inventory and storage lists side by side and lets the user toggle players into
 * one shared pick list. It sends the picked inventory players to be registered and the picked
 * storage players to be released. The reply comes back through OnRecvMessage, which clears the
 * picks and redraws this box and any open lineup box.
 */
using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 2군 등록 : 고른 인벤토리 선수들을 보관함 (2군) 에 등록하거나, 고른 보관함 선수들의 등록을 풀어 인벤토리로 되돌림.
/// </summary>
public class SecondLineupRegistUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 보관함 수, 마지막으로 옮긴 선수.
	[SerializeField] private GameObject	go_InvenRoot	= null;		//!< 인벤토리 선수 목록.
	[SerializeField] private GameObject	go_StorageRoot	= null;		//!< 보관함 선수 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool				pool;
	private Roster						roster;
	private readonly List<PlayerBase>	picked = new List<PlayerBase>();
	private string						lastResult;

	public static SecondLineupRegistUI Open(Roster roster)
	{
		var ret = MainUI.ActiveUI<SecondLineupRegistUI>(UI.SecondLineupRegistUI, new UIResc("MyClub", "SecondLineupRegistUI"), 920, true);
		if (null != ret)
		{
			ret.roster = roster;
			ret.picked.Clear();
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
		// Both lists share this label, which prefixes a picked player with an asterisk.
		System.Func<PlayerBase, string> text = p => (picked.Contains(p) ? "* " : string.Empty) + MyClubListItemUI.CardText(p);
		MyClubListItemUI.Fill(pool, go_InvenRoot, roster.GetPlayers(RosterType.Inven), text, OnPick);
		MyClubListItemUI.Fill(pool, go_StorageRoot, roster.GetPlayers(RosterType.Storage), text, OnPick);
		// lastResult is either empty or starts with a newline, so the moved player shows on a line
		// below the storage count.
		UIUtil.SetText(text_Info, string.Format("FARM {0}/{1}{2}", roster.GetPlayers(RosterType.Storage).Count, roster.storageMaxCount, lastResult));
	}

	private void OnPick(PlayerBase player)
	{
		// Remove returns false when the player was not picked, so one click picks him and the next
		// unpicks him.
		if (!picked.Remove(player))
			picked.Add(player);
		Refresh();
	}

	/// <summary>
	/// (이벤트) 등록 / 해제 버튼 클릭됨 : 고른 인벤토리 / 보관함 선수들.
	/// </summary>
	public void OnClickRegist()
	{
		// Only the picked players with the inventory roster number are sent, and nothing is sent
		// when there are none.
		List<PlayerBase> lst = picked.FindAll(p => RosterType.Inven == (RosterType)p.rosterNO);
		if (0 < lst.Count)
			GProtocol.OnSend_R_MYCLUB_FARM_REGIST(lst);
	}

	public void OnClickCancel()
	{
		List<PlayerBase> lst = picked.FindAll(p => RosterType.Storage == (RosterType)p.rosterNO);
		if (0 < lst.Count)
			GProtocol.OnSend_R_MYCLUB_FARM_REGIST_CANCEL(lst);
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 등록 / 해제 응답 (MyClubSceneProtocol 이 넘김) : 옮긴 첫 선수와 나머지 수.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		LineupMoveInfo info;
		// Any type other than the register reply is parsed as a release reply.
		Result result = (PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST == type) ? GProtocol.OnRecv_A_MYCLUB_FARM_REGIST(reader, out info) : GProtocol.OnRecv_A_MYCLUB_FARM_REGIST_CANCEL(reader, out info);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<SecondLineupRegistUI>(UI.SecondLineupRegistUI);
		if (null != ui && ui.isActive)
		{
			// The picks are cleared even when the result failed. lastResult keeps its earlier text
			// when no player came back.
			ui.picked.Clear();
			if (null != info.playerBase)
				ui.lastResult = string.Format("\n{0} +{1}", info.playerBase.name, info.count);
			ui.Refresh();
		}
		var lineup = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		if (null != lineup && lineup.isActive)
			lineup.Refresh();
	}
}
