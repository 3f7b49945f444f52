/*
 * Lists owned items as rows so that one can be set as the team's patch or uniform, or the current
 * one removed. Open stores the equip type and fills the box, and Init builds the row pool once. A
 * row click or an unequip click only sends a request; nothing changes locally at that point. The
 * static OnRecvMessage handles each reply: it shows an error box on failure, then refreshes this
 * box if it is active, and refreshes TeamInfoUI.
 */
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 팀 장비 (유니폼 / 패치) 목록 : 가진 아이템 하나를 팀에 입히거나, 입은 것을 벗김.
/// </summary>
public class MyClubTeamManageEquipListBoxUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 장비 종류와 입은 아이템.
	[SerializeField] private GameObject	go_ItemRoot		= null;		//!< 가진 아이템 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	private GameObjectPool		pool;
	private MyClub.EquipType	type;

	public static MyClubTeamManageEquipListBoxUI Open(MyClub.EquipType type)
	{
		// ActiveUI can return null, so type is set and Refresh is called only on a returned
		// instance.
		var ret = MainUI.ActiveUI<MyClubTeamManageEquipListBoxUI>(UI.MyClubTeamManageEquipListBoxUI, new UIResc("MyClub", "MyClubTeamManageEquipListBoxUI"), 920, true);
		if (null != ret)
		{
			ret.type = type;
			ret.Refresh();
		}
		return ret;
	}

	public override void Init()
	{
		base.Init();
		// Refresh fills rows from this pool, so Init must run before the first Refresh.
		pool = MyClubListItemUI.MakePool(this, go_ItemPrefab);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Refresh()
	{
		// Shows the type and the uID of the item the team now wears for that type.
		UIUtil.SetText(text_Info, string.Format("{0} {1}", type, Singleton<MyClubManager>.Inst.teamOption.equip.Get(type).uID));
		// Each row reads "itemUID itemName", and a click passes that row's item to OnClickItem.
		MyClubListItemUI.Fill(pool, go_ItemRoot, Singleton<ItemManager>.Inst.GetItems(), i => string.Format("{0} {1}", i.itemUID, i.itemData.itemName), OnClickItem);
	}

	private void OnClickItem(ItemBase item)
	{
		// Any type other than Patch is sent as a uniform request.
		if (MyClub.EquipType.Patch == type)
			GProtocol.OnSend_R_MYCLUB_PATCH_EQUIP(item.itemUID);
		else
			GProtocol.OnSend_R_MYCLUB_UNIFORM_EQUIP(item.itemUID);
	}

	/// <summary>
	/// (이벤트) 벗기 버튼 클릭됨.
	/// </summary>
	public void OnClickUnEquip()
	{
		if (MyClub.EquipType.Patch == type)
			GProtocol.OnSend_R_MYCLUB_PATCH_UNEQUIP();
		else
			GProtocol.OnSend_R_MYCLUB_UNIFORM_UNEQUIP();
	}

	public void OnClickClose()
	{
		SetActive(false);
	}

	/// <summary>
	/// 입기 / 벗기 응답 (MyClubSceneProtocol 이 넘김).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MYCLUB_PATCH_EQUIP:		result = GProtocol.OnRecv_A_MYCLUB_PATCH_EQUIP(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_PATCH_UNEQUIP:		result = GProtocol.OnRecv_A_MYCLUB_PATCH_UNEQUIP(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_UNIFORM_EQUIP:		result = GProtocol.OnRecv_A_MYCLUB_UNIFORM_EQUIP(reader); break;
		// The default case also catches any other protocol type passed in and reads it as a
		// uniform unequip reply.
		default:										result = GProtocol.OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(reader); break;
		}

		// A failed reply still falls through to the refreshes below.
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<MyClubTeamManageEquipListBoxUI>(UI.MyClubTeamManageEquipListBoxUI);
		// The box may be closed by the time the reply arrives, so it is redrawn only if it is
		// active.
		if (null != ui && ui.isActive)
			ui.Refresh();
		TeamInfoUI.RefreshOpen();
	}
}
