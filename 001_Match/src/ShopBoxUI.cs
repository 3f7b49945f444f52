using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 상점 박스 : 상점 종류의 분류 탭과 고른 분류의 상품 목록.
/// </summary>
public class ShopBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI		= null;		//!< ui 프레임.
	[SerializeField] private ShopSubTabUI	subTabUI	= null;		//!< 분류 탭.
	[SerializeField] private GameObject		go_Empty	= null;		//!< 상품 없음 표시.
	#endregion Serialize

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
}
