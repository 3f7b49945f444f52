//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI)
public class LongTouchUI : UIBase
{
	public static LongTouchUI instance { get; set; }
}
