/*
 * Shows a shop tag badge: a positive TID found in ShopTagTBL sets the background color, name color
 * and text; otherwise the badge is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTagUI : UIBase {

	[SerializeField]
	Text					txtTagName;

	[SerializeField]
	Image					imgTabBG;

	public void Apply(int tagTID)
	{
		ShopTagData data	= (tagTID > 0) ? ShopTagTBL.GetData(tagTID) : null;
		if(null == data)
		{
			SetActive(false);
			return;	
		}
		SetActive(true);

		UIUtil.SetColor(imgTabBG, ColorRegister.GetColor(data.backColorID));
		UIUtil.SetColor(txtTagName, ColorRegister.GetColor(data.nameColorID));
		UIUtil.SetText(txtTagName, data.name);
	}

}
