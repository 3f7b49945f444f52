using UnityEngine;
using UnityEngine.UI;

//-- Desc : the page shown over everything while a match loads (UI.GameLoadingPage): Open before the load, Doing with the
//          part loaded so far, Close when the match is ready
public class GameLoadingPageUI : UIBase
{
	[SerializeField] private Slider slider_Progress;
	[SerializeField] private Text text_Progress;

	public float ratio { get; private set; }

	public override bool Shuts()
	{
		// the back key waits for the load
		return true;
	}

	#region *** STATIC ***
	public static GameLoadingPageUI Open()
	{
		GameLoadingPageUI ui = MainUI.ActiveUI<GameLoadingPageUI>(UI.GameLoadingPage, new UIResc("In_Common", "GameLoadingPageUI"), 1000, true, true);
		if (null != ui)
			ui.SetRatio(0f);

		return ui;
	}

	//-- ratio : 0 .. 1 of the load done
	public static void Doing(float ratio)
	{
		GameLoadingPageUI ui = MainUI.GetUI<GameLoadingPageUI>(UI.GameLoadingPage);
		if (null == ui || false == ui.isActive)
			ui = Open();

		if (null != ui)
			ui.SetRatio(ratio);
	}

	public static void Close()
	{
		MainUI.InactiveUI<GameLoadingPageUI>(UI.GameLoadingPage);
	}
	#endregion

	private void SetRatio(float value)
	{
		ratio = Mathf.Clamp01(value);

		UIUtil.SetSlider(slider_Progress, ratio);
		UIUtil.SetText(text_Progress, string.Format("{0}%", Mathf.RoundToInt(ratio * 100f)));
	}
}
