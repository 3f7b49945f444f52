using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

//-- Desc : the frame of a popup box: its title, close button and (for a team's box) the team's logo
public class PopupFrameUI : MonoBehaviour
{
	[SerializeField] private Text txtTitle;
	[SerializeField] private Button btnClose;
	[SerializeField] private Image imgTeamLogo;

	public void Init()
	{
		SetTitle(string.Empty);
		SetCloseButton(true);
	}

	public void SetTitle(string title)
	{
		UIUtil.SetText(txtTitle, title);
	}

	//-- the title of a string id
	public void Apply(int titleStringID)
	{
		SetTitle(titleStringID);
	}

	public void SetTitle(int titleStringID)
	{
		SetTitle(Manage.Utility.GetString(titleStringID));
	}

	//-- the team's mark (430 atlas) beside the title; hidden for a team without one
	public void SetTeamLogoByTeamTID(int teamTID)
	{
		if (null == imgTeamLogo)
			return;

		TeamResourceData data = TeamResourceTBL.GetData(teamTID);
		SpriteAtlas atlas = (null != data) ? Manage.Utility.GetAtlasTeamMark430() : null;
		Sprite sprite = (null != atlas) ? atlas.GetSprite(data.emblem_430) : null;

		UIUtil.SetActive(imgTeamLogo, null != sprite);
		UIUtil.SetImage(imgTeamLogo, sprite, false);
	}

	public void SetCloseButton(bool active)
	{
		UIUtil.SetActive(btnClose, active);
	}
}
