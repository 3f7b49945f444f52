using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 상점 박스의 상품 하나 : 이름, 첫 구매 조건의 가격. 누르면 상세 창.
/// </summary>
public class ShopGoodsItemUI : MonoBehaviour
{
	[SerializeField] private Text	text_Title	= null;		//!< 상품 이름.
	[SerializeField] private Text	text_Price	= null;		//!< 가격 (재화 종류).

	/// <summary>
	/// 보여주는 상품.
	/// </summary>
	public GoodsData goods { get; private set; }

	public void Apply(GoodsData goods)
	{
		this.goods = goods;

		UIUtil.SetText(text_Title, goods.goodsTitle);
		UIUtil.SetText(text_Price, (0 < goods.buyOptions.Count) ? ShopDetailBoxUI.GetPriceString(goods, goods.buyOptions[0]) : string.Empty);
	}

	/// <summary>
	/// (이벤트) 상품 클릭됨 : 상세 창을 엶.
	/// </summary>
	public void OnClickGoods()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != goods)
			ShopDetailBoxUI.Open(goods);
	}
}
