using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 상점 상세 창 : 상품 하나의 이름, 설명, 구매 조건 (최대 3 개). 조건의 구매 버튼은 그 조건을 게임 재화로 삼 (ShopManager.OnBuyProcess).
/// 열면 상품 정보를 서버에 다시 요청해 (R_SHOP_ELEMENT) 받은 것으로 갱신함.
/// </summary>
public class ShopDetailBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI		= null;		//!< ui 프레임.
	[SerializeField] private Text			text_Title	= null;		//!< 상품 이름.
	[SerializeField] private Text			text_Desc	= null;		//!< 상품 설명.
	[SerializeField] private Text[]			text_Option	= null;		//!< 구매 조건 (개수, 가격).
	[SerializeField] private Button[]		button_Buy	= null;		//!< 구매 조건의 구매 버튼.
	#endregion Serialize

	/// <summary>
	/// 보여주는 상품.
	/// </summary>
	public GoodsData goods { get; private set; }

	#region UI
	public static ShopDetailBoxUI Open(GoodsData goods)
	{
		var ret = MainUI.ActiveUI<ShopDetailBoxUI>(UI.ShopDetailBoxUI, new UIResc("Shop", "ShopDetailBoxUI"), 930, true);
		if (null != ret)
		{
			ret.Apply(goods);
			GProtocol.OnSend_R_SHOP_ELEMENT(goods.shopUID);
		}

		return ret;
	}

	/// <summary>
	/// 열려 있는 상품이면 받은 정보로 다시 보여줌.
	/// </summary>
	public static void Refresh(GoodsData goods)
	{
		var ui = MainUI.GetUI<ShopDetailBoxUI>(UI.ShopDetailBoxUI);
		if (null != ui && ui.isActive && null != goods && null != ui.goods && ui.goods.shopUID == goods.shopUID)
			ui.Apply(goods);
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<ShopDetailBoxUI>(UI.ShopDetailBoxUI);
		if (null != ui && ui.isActive)
			ui.SetActive(false);
	}
	#endregion UI

	/// <summary>
	/// 구매 조건의 가격 : 할인가가 있으면 할인가.
	/// </summary>
	public static string GetPriceString(GoodsData goods, Shop.BuyOption option)
	{
		int price = (0 < option.priceDiscount) ? option.priceDiscount : option.priceOriginal;
		return string.Format("x{0} : {1} {2}", option.itemCount, Manage.Utility.GetNumberString(price), goods.moneyType);
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();

		for (int i = 0; null != button_Buy && i < button_Buy.Length; ++i)
		{
			int index = i;
			UIUtil.SetButtonAction(button_Buy[i], () => OnClickBuy(index));
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply(GoodsData goods)
	{
		this.goods = goods;

		UIUtil.SetText(text_Title, goods.goodsTitle);
		UIUtil.SetText(text_Desc, goods.goodsDescript);
		for (int i = 0; null != text_Option && i < text_Option.Length; ++i)
		{
			bool has = i < goods.buyOptions.Count;
			UIUtil.SetText(text_Option[i], has ? GetPriceString(goods, goods.buyOptions[i]) : string.Empty);
			if (null != button_Buy && i < button_Buy.Length)
				UIUtil.SetActive(button_Buy[i], has);
		}
	}

	#region Event
	/// <summary>
	/// (이벤트) 구매 조건의 구매 버튼 클릭됨.
	/// </summary>
	private void OnClickBuy(int index)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != goods && index < goods.buyOptions.Count)
			Singleton<ShopManager>.Inst.OnBuyProcess(goods.shopUID, index);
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
}
