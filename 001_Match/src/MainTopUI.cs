//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI)
public class MainTopUI : UIBase
{
	public static MainTopUI instance { get; set; }
}
