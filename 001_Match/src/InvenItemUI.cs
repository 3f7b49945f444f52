using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 인벤의 아이템 하나 : 이름, 개수, 쓰기 / 지우기 버튼.
/// </summary>
public class InvenItemUI : MonoBehaviour
{
	[SerializeField] private Text	text_Name	= null;		//!< 아이템 이름.
	[SerializeField] private Text	text_Count	= null;		//!< 개수.

	/// <summary>
	/// 보여주는 아이템.
	/// </summary>
	public ItemBase item { get; private set; }

	public void Apply(ItemBase item)
	{
		this.item = item;

		UIUtil.SetText(text_Name, item.itemData.itemName);
		UIUtil.SetText(text_Count, item.itemCount.ToString());
	}

	/// <summary>
	/// (이벤트) 쓰기 버튼 클릭됨 : 하나를 씀.
	/// </summary>
	public void OnClickUse()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != item)
			GProtocol.OnSend_R_INVENTORY_ITEM_USE(item.itemUID, 1);
	}

	/// <summary>
	/// (이벤트) 지우기 버튼 클릭됨.
	/// </summary>
	public void OnClickDelete()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		if (null != item)
			GProtocol.OnSend_R_INVENTORY_ITEM_DELETE(item.itemUID);
	}
}
