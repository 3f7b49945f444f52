using UnityEngine;
using UnityEngine.UI;

//-- Desc : a help mark that shows one text in a balloon
public class ToolTipUI : UIBase
{
	[SerializeField]	private GameObject	go_ToolTip	= null;	//!< 말풍선
	[SerializeField]	private Text		text_Desc	= null;	//!< 내용

	public override void Init()
	{
		base.Init();
		UIUtil.SetActive(go_ToolTip, false);
	}

	public void SetString(int stringID)
	{
		SetString(Manage.Utility.GetString(stringID));
	}

	public void SetString(string desc)
	{
		UIUtil.SetText(text_Desc, desc);
	}

	public void OnClickToolTip()
	{
		if (null != go_ToolTip)
			UIUtil.SetActive(go_ToolTip, !go_ToolTip.activeSelf);
	}
}
