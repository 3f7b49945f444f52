//-- Desc : the box that shows a question with a time limit; one of the fixed overlays of the UI root (MainUI.SettingUI)
public class TimerBoxUI : UIBase
{
	public static TimerBoxUI main { get; set; }
}
