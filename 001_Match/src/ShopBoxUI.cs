using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 상점 박스 : 상점 종류의 분류 탭과 고른 분류의 상품 목록. 상품을 누르면 상세 창 (ShopDetailBoxUI) 에서 게임 재화로 삼.
/// </summary>
public class ShopBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI		= null;		//!< ui 프레임.
	[SerializeField] private ShopSubTabUI	subTabUI	= null;		//!< 분류 탭.
	[SerializeField] private GameObject		go_Empty	= null;		//!< 상품 없음 표시.
	[SerializeField] private GameObject		go_ItemRoot		= null;		//!< (오브젝트) 상품 아이템 루트.
	[SerializeField] private GameObject		go_ItemPrefab	= null;		//!< (오브젝트) 상품 아이템 프리팹.
	#endregion Serialize

	private GameObjectPool	goPool;

	private static ShopBox.SetInfo setInfo;

	/// <summary>
	/// 상점 박스에 넘기는 정보 (하나를 같이 씀).
	/// </summary>
	public static ShopBox.SetInfo GetSetInfo()
	{
		if (null == setInfo)
			setInfo = new ShopBox.SetInfo();

		return setInfo;
	}

	/// <summary>
	/// 지금 보여주는 정보.
	/// </summary>
	public ShopBox.SetInfo info { get; private set; }

	#region UI
	public static ShopBoxUI Open(ShopBox.SetInfo info)
	{
		var ret = MainUI.ActiveUI<ShopBoxUI>(UI.ShopBoxUI, new UIResc("Shop", "ShopBoxUI"), 920, true);
		if (null != ret)
			ret.Apply(info ?? GetSetInfo());

		return ret;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<ShopBoxUI>(UI.ShopBoxUI);
		if (null != ui && ui.isActive)
			ui.SetActive(false);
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
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 정보 적용 : 분류 탭을 만들고 분류를 고름.
	/// </summary>
	public void Apply(ShopBox.SetInfo info)
	{
		this.info = info;

		if (null != subTabUI)
		{
			subTabUI.onSelectSubTab = OnSelectCategory;
			subTabUI.Apply(info.shopKind, info.shopCategory);
		}
		else
		{
			OnSelectCategory(info.shopCategory);
		}
	}

	/// <summary>
	/// 받아 둔 상품 목록 표시 갱신.
	/// </summary>
	public void Refresh()
	{
		List<GoodsData> goods = (null != info) ? Singleton<ShopManager>.Inst.GetGoodsList(info.shopCategory) : null;
		if (null != goPool && null != go_ItemRoot)
		{
			goPool.Remove(go_ItemRoot);
			for (int i = 0; null != goods && i < goods.Count; ++i)
			{
				var item = goPool.AddChild<ShopGoodsItemUI>(go_ItemRoot.transform);
				if (null != item)
					item.Apply(goods[i]);
			}
		}
		UIUtil.SetActive(go_Empty, null == goods || 0 == goods.Count);
	}

	/// <summary>
	/// 분류가 골라짐 : 그 분류의 상품 목록을 요청함.
	/// </summary>
	private void OnSelectCategory(int categoryTID)
	{
		if (null != info)
			info.shopCategory = categoryTID;

		if (0 < categoryTID)
			Net.GProtocol.OnSend_R_SHOP_LIST((byte)categoryTID);

		Refresh();
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}

	#region Protocol
	/// <summary>
	/// 상점 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 상품 목록, 상세, 구매 (재화는 상단 바에, 얻은 것은 메시지로), 카드팩 열기.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_SHOP_LIST:
			{
				result = GProtocol.OnRecv_A_SHOP_LIST(reader);
				var ui = MainUI.GetUI<ShopBoxUI>(UI.ShopBoxUI);
				if (result.isOK && null != ui && ui.isActive)
					ui.Refresh();
			}
			break;
		case PROTOCOL_TYPE.A_SHOP_ELEMENT:
			{
				GoodsData goods = null;
				result = GProtocol.OnRecv_A_SHOP_ELEMENT(reader, ref goods);
				if (result.isOK)
					ShopDetailBoxUI.Refresh(goods);
			}
			break;
		case PROTOCOL_TYPE.A_SHOP_BUY:
			{
				ShopBuyList buyList;
				result = GProtocol.OnRecv_A_SHOP_BUY(reader, out buyList);
				if (result.isOK)
				{
					ShopDetailBoxUI.Close();
					// 카드팩은 이어서 오는 E_CARDPACK_OPEN 이 보여줌.
					if (!buyList.isPackOpen)
						MessageBoxUI.Open(MsgType.Ok, null, buyList.getItems, Manage.Utility.GetString(990809));
				}
			}
			break;
		case PROTOCOL_TYPE.E_CARDPACK_OPEN:
			{
				CardPackOpen cardPackOpen;
				result = GProtocol.OnRecv_E_CARDPACK_OPEN(reader, out cardPackOpen);
				CardPackOpenUI.Open(cardPackOpen.cardList);
			}
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
	}
	#endregion Protocol
}
