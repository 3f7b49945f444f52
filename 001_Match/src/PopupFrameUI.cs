using UnityEngine;
using UnityEngine.UI;

//-- Desc : the frame of a popup box: its title and close button
public class PopupFrameUI : MonoBehaviour
{
	[SerializeField] private Text txtTitle;
	[SerializeField] private Button btnClose;

	public void Init()
	{
		SetTitle(string.Empty);
		SetCloseButton(true);
	}

	public void SetTitle(string title)
	{
		UIUtil.SetText(txtTitle, title);
	}

	public void SetCloseButton(bool active)
	{
		UIUtil.SetActive(btnClose, active);
	}
}
