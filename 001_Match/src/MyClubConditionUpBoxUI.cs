using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이클럽 컨디션 높이기 : 선수 한 명의 컨디션을 가진 아이템 하나로 올림 (아이템의 효과 값 : 올릴 컨디션).
/// </summary>
public class MyClubConditionUpBoxUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 선수와 컨디션.
	[SerializeField] private GameObject	go_ItemRoot		= null;		//!< 가진 아이템 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool	pool;
	private PlayerBase		player;

	public static MyClubConditionUpBoxUI Open(PlayerBase player)
	{
		var ret = MainUI.ActiveUI<MyClubConditionUpBoxUI>(UI.MyClubConditionUpBoxUI, new UIResc("MyClub", "MyClubConditionUpBoxUI"), 920, true);
		if (null != ret)
		{
			ret.player = player;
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
		UIUtil.SetText(text_Info, string.Format("{0} {1}", player.name, player.conditionState));
		MyClubListItemUI.Fill(pool, go_ItemRoot, Singleton<ItemManager>.Inst.GetItems(), i => string.Format("{0} {1} x{2}", i.itemUID, i.itemData.itemName, i.itemCount),
			i => GProtocol.OnSend_R_MYCLUB_CARD_CONDITION_RECOVERY(i.itemUID, 1, i.itemData.itemEffectValue, new List<int> { player.cardUID }));
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 컨디션 응답 (MyClubSceneProtocol 이 넘김) : 아이템을 쓰고 선수의 컨디션이 바뀜.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		List<int> cardUIDs;
		Result result = GProtocol.OnRecv_A_MYCLUB_CARD_CONDITION_RECOVERY(reader, out cardUIDs);
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<MyClubConditionUpBoxUI>(UI.MyClubConditionUpBoxUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
		var lineup = MainUI.GetUI<LineupBoxUI>(UI.LineupBoxUI);
		if (null != lineup && lineup.isActive)
			lineup.Refresh();
	}
}
