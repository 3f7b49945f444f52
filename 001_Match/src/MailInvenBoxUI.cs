using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 우편함 : 받은 우편 (아이템, 재화, 카드) 목록. 하나씩 또는 모두 받거나 지움. 받은 재화는 상단 바에 바로 보임.
/// 인벤 탭 : 가진 아이템 (ItemManager) 목록. 하나씩 쓰거나 (카드팩은 열림) 지움.
/// </summary>
public class MailInvenBoxUI : UIBase
{
	/// <summary>
	/// 한 번에 요청하는 우편 수 (응답의 개수는 1 바이트).
	/// </summary>
	private const int MAIL_LIST_COUNT = 100;

	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI			= null;		//!< ui 프레임.
	[SerializeField] private GameObject		go_ItemRoot		= null;		//!< (오브젝트) 우편 아이템 루트.
	[SerializeField] private GameObject		go_ItemPrefab	= null;		//!< (오브젝트) 우편 아이템 프리팹.
	[SerializeField] private GameObject		go_Empty		= null;		//!< 우편 없음 표시.
	[SerializeField] private Text			text_Count		= null;		//!< 우편 수 / 최대.
	[SerializeField] private GameObject		go_InvenRoot	= null;		//!< (오브젝트) 인벤 아이템 루트.
	[SerializeField] private GameObject		go_InvenPrefab	= null;		//!< (오브젝트) 인벤 아이템 프리팹.
	#endregion Serialize

	private GameObjectPool	goPool;
	private GameObjectPool	invenPool;
	private MailInvenBox.MainTab	mainTab		= MailInvenBox.MainTab.Mail;
	private List<MailData>	mails			= new List<MailData>();
	private int				maxMailCount;

	#region UI
	/// <summary>
	/// 우편함 열기 : 우편 목록을 요청함.
	/// </summary>
	public static MailInvenBoxUI Open()
	{
		var ret = MainUI.ActiveUI<MailInvenBoxUI>(UI.MailInvenBoxUI, new UIResc("In_Common", "BoxUI", "MailInvenBoxUI"), 920, true);
		if (null != ret)
		{
			ret.Refresh();
			GProtocol.OnSend_R_MAILITEM_LIST(0, MAIL_LIST_COUNT);
		}

		return ret;
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();

		// 아이템 프리팹은 보이지 않고 풀이 복사해서 씀.
		UIUtil.SetActive(go_ItemPrefab, false);
		if (null != go_ItemPrefab)
			goPool = GameObjectPool.MakeComponent(gameObject, go_ItemPrefab, 5);
		UIUtil.SetActive(go_InvenPrefab, false);
		if (null != go_InvenPrefab)
			invenPool = GameObjectPool.MakeComponent(gameObject, go_InvenPrefab, 5);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 고른 탭의 목록 표시 : 우편 또는 가진 아이템.
	/// </summary>
	public void Refresh()
	{
		UIUtil.SetActive(go_ItemRoot, MailInvenBox.MainTab.Mail == mainTab);
		UIUtil.SetActive(go_InvenRoot, MailInvenBox.MainTab.Inven == mainTab);
		if (MailInvenBox.MainTab.Inven == mainTab)
		{
			List<ItemBase> items = Singleton<ItemManager>.Inst.GetItems();
			if (null != invenPool)
			{
				invenPool.Remove(go_InvenRoot);
				for (int i = 0; null != items && i < items.Count; ++i)
				{
					var item = invenPool.AddChild<InvenItemUI>(go_InvenRoot.transform);
					if (null != item)
						item.Apply(items[i]);
				}
			}
			UIUtil.SetActive(go_Empty, null == items);
			return;
		}

		if (null != goPool && null != go_ItemRoot)
		{
			goPool.Remove(go_ItemRoot);
			for (int i = 0; i < mails.Count; ++i)
			{
				var item = goPool.AddChild<MailItemUI>(go_ItemRoot.transform);
				if (null != item)
					item.Apply(mails[i]);
			}
		}

		UIUtil.SetText(text_Count, string.Format("{0} / {1}", mails.Count, maxMailCount));
		UIUtil.SetActive(go_Empty, 0 == mails.Count);
	}

	#region Event
	/// <summary>
	/// (이벤트) 우편, 인벤 탭 클릭됨.
	/// </summary>
	public void OnClickTabMail()	{ mainTab = MailInvenBox.MainTab.Mail; Refresh(); }
	public void OnClickTabInven()	{ mainTab = MailInvenBox.MainTab.Inven; Refresh(); }

	/// <summary>
	/// (이벤트) 모두 받기 버튼 클릭됨 : 한 번에 5 개까지 받음.
	/// </summary>
	public void OnClickRecvAll()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (0 < mails.Count)
			GProtocol.OnSend_R_MAILITEM_RECV_ALL(mails.ConvertAll(m => m.mailUID));
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
	#endregion Event

	#region Protocol
	/// <summary>
	/// 우편 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 받거나 지운 우편은 목록에서 빠짐.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		var ui = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		List<int> done = null;
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MAILITEM_LIST:
			{
				MailListData list;
				result = GProtocol.OnRecv_A_MAILITEM_LIST(reader, out list);
				if (result.isOK && null != ui)
				{
					ui.mails			= list.mailDatas;
					ui.maxMailCount		= list.maxMailCount;
				}
			}
			break;
		case PROTOCOL_TYPE.A_MAILITEM_RECV:
			{
				MailRecvData recv;
				result = GProtocol.OnRecv_A_MAILITEM_RECV(reader, out recv);
				if (result.isOK)
					done = recv.successMails;
			}
			break;
		case PROTOCOL_TYPE.A_MAILITEM_DELETE:
			{
				MailDelData del;
				result = GProtocol.OnRecv_A_MAILITEM_DELETE(reader, out del);
				if (result.isOK)
					done = del.mails;
			}
			break;
		case PROTOCOL_TYPE.A_INVENTORY_ITEM_USE:
			{
				ItemUseData use;
				result = GProtocol.OnRecv_A_INVENTORY_ITEM_USE(reader, out use);
				// 카드팩은 이어서 오는 E_CARDPACK_OPEN 이 보여줌.
				if (result.isOK && !use.isOpen)
					MessageBoxUI.Open(MsgType.Ok, null, use.getItems, Manage.Utility.GetString(990809), use.getGold, use.getCash, use.getMileage);
			}
			break;
		case PROTOCOL_TYPE.A_INVENTORY_ITEM_DELETE:
			{
				int uID;
				result = GProtocol.OnRecv_A_INVENTORY_ITEM_DELETE(reader, out uID);
			}
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		if (null == ui)
			return;

		if (null != done)
			ui.mails.RemoveAll(m => done.Contains(m.mailUID));
		ui.Refresh();
	}
	#endregion Protocol
}
