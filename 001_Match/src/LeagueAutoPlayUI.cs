using UnityEngine;
using UnityEngine.UI;

//-- Desc : the batch report (일괄 보고) of the league's auto play: the plays done and what each step logged; it runs the auto
//          player while open, break stops it and close hides the report once it stopped
public class LeagueAutoPlayUI : UIBase, League.Auto.IControl
{
	[SerializeField] Text text_Count = null;
	[SerializeField] Text text_Log = null;

	System.Action onBreak;
	System.Text.StringBuilder logs = new System.Text.StringBuilder();

	League.AutoPlayer autoPlayer => Singleton<League.AutoPlayer>.Inst;

	public static LeagueAutoPlayUI Open()
	{
		return MainUI.ActiveUI<LeagueAutoPlayUI>(UI.LeagueAutoPlayUI, new UIResc("League", "LeagueAutoPlayUI"), 920, true, false);
	}

	void Update()
	{
		if (autoPlayer.isPlaying)
			autoPlayer.Update();
	}

	public void OnActiveUI(int playCount, int maxCount, System.Action onBreak)
	{
		this.onBreak = onBreak;
		logs.Length = 0;
		UIUtil.SetText(text_Log, string.Empty);
		OnRefreshUI(playCount, maxCount);
		SetActive(true);
	}

	public void OnRefreshUI(int playCount, int maxCount)
	{
		UIUtil.SetText(text_Count, string.Format("{0} / {1}", playCount, maxCount));
	}

	public void OnBreakUI()
	{
		onBreak = null;
	}

	public void OnLOG(League.Auto.Step step, string logInfo)
	{
		logs.AppendLine(string.Format("[{0}] {1}", step, logInfo));
		UIUtil.SetText(text_Log, logs.ToString());
	}

	public void OnClickBreak()
	{
		if (null != onBreak)
			onBreak();
	}

	public void OnClickClose()
	{
		if (!autoPlayer.isPlaying)
			SetActive(false);
	}
}
