/*
 * Sets up one tab button of a paged box: its label from a string id, a single click handler and
 * whether it can be pressed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

//-- Desc : one tab button of a paged help box
public class PageButtonUI : UIBase
{
	[SerializeField]	private Button	btn_Page	= null;
	[SerializeField]	private Text	text_Name	= null;

	public Button button { get { return btn_Page; } }

	public void Apply(int stringTID, UnityAction onClick, bool isEnable)
	{
		UIUtil.SetText(text_Name, stringTID);

		if (null == btn_Page)
			return;

		// Clearing first keeps repeated Apply calls from stacking handlers; a null onClick leaves
		// the button with none.
		btn_Page.onClick.RemoveAllListeners();
		if (null != onClick)
			btn_Page.onClick.AddListener(onClick);
		btn_Page.interactable = isEnable;
	}
}
