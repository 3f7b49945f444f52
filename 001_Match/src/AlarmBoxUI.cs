//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI)
public class AlarmBoxUI : UIBase
{
	public static AlarmBoxUI instance { get; set; }
}
