using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 상점 하위 탭 하나 (상점 분류).
/// </summary>
public class ShopSubTabItemUI : UIBase
{
	[SerializeField] Text		txtName;		//!< 탭 이름.
	[SerializeField] Toggle		toggle;			//!< 선택 상태.

	public Action<int>			onSelectTab;	//!< 탭 선택 (분류 TID).

	/// <summary>
	/// 상점 분류 TID.
	/// </summary>
	public int categoryTID { get; private set; }

	/// <summary>
	/// 분류 적용.
	/// </summary>
	public void Apply(ShopCategoryData data)
	{
		categoryTID = (null != data) ? data.TID : 0;
		UIUtil.SetText(txtName, (null != data) ? Manage.Utility.GetString(data.nameStringTID) : string.Empty);
	}

	/// <summary>
	/// 선택 표시.
	/// </summary>
	public void SetSelect(bool isSelect)
	{
		if (null != toggle)
		{
			toggle.isOn = isSelect;
		}
	}

	/// <summary>
	/// (버튼) 탭 선택.
	/// </summary>
	public void OnClickTab()
	{
		if (null != onSelectTab)
		{
			onSelectTab(categoryTID);
		}
	}
}
