//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI)
public class MissionGuideUI : UIBase
{
	public static MissionGuideUI instance { get; set; }
}
