using UnityEngine;
using UnityEngine.UI;

//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI): the guide to the user's current mission, shown on
//          the lobby screens and taken away while a match is played
public class MissionGuideUI : UIBase
{
	public static MissionGuideUI instance { get; set; }

	[SerializeField] private Text text_Desc;

	#region *** STATIC ***
	public static void Active()
	{
		if (null == instance)
			return;

		instance.SetActive(true);
		instance.transform.SetAsLastSibling();
	}

	public static void Inactive()
	{
		if (null != instance)
			instance.SetActive(false);
	}
	#endregion
}
