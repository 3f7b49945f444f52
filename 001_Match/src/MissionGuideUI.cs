using UnityEngine;
using UnityEngine.UI;

//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI): the guide to the user's current mission, shown on
//          the lobby screens and taken away while a match is played: the growth mission being done (its number and name)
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
		Refresh();
	}

	//-- the growth mission of the first season not all rewarded (nothing when all are)
	public static void Refresh()
	{
		if (null == instance)
			return;

		int seasonTID;
		Mission.GrowthBase doing = (null != Mission.Utility.FindProceedingGrowthMissionSeason(out seasonTID)) ? Singleton<MissionManager>.Inst.GetGrowthDoing(seasonTID) : null;
		UIUtil.SetText(instance.text_Desc, (null != doing) ? Mission.Utility.GetGrowthNoString(doing) + " " + Mission.Utility.GetGrowthNameString(doing) : string.Empty);
	}

	public static void Inactive()
	{
		if (null != instance)
			instance.SetActive(false);
	}
	#endregion
}
