using UnityEngine;
using UnityEngine.UI;

//-- Desc : the batch report (경기 일괄 보고) of the club season's auto play: the matches played of those to play and what each
//          step logged; break stops it, close hides the report once it stopped
public class MyClubSeasonAutoPlayUI : UIBase, MyClub.Auto.IControl
{
	[SerializeField] Text txtCount = null;		//!< 치른 경기 / 할 경기.
	[SerializeField] Text txtLog = null;		//!< 경기마다의 결과.

	System.Action onBreak;
	System.Text.StringBuilder logs = new System.Text.StringBuilder();

	public bool isPlaying { get { return null != onBreak; } }

	public static MyClubSeasonAutoPlayUI Open()
	{
		return MainUI.ActiveUI<MyClubSeasonAutoPlayUI>(UI.MyClubSeasonAutoPlayUI, new UIResc("MyClub", "MyClubSeasonAutoPlayUI"), 920, true, false);
	}

	public void OnActiveUI(int playCount, int maxCount, System.Action onBreak)
	{
		this.onBreak = onBreak;
		logs.Length = 0;
		UIUtil.SetText(txtLog, string.Empty);
		OnRefreshUI(playCount, maxCount);
		SetActive(true);
	}

	public void OnRefreshUI(int playCount, int maxCount)
	{
		UIUtil.SetText(txtCount, string.Format("{0} / {1}", playCount, maxCount));
	}

	public void OnBreakUI()
	{
		onBreak = null;
	}

	public void OnLOG(MyClub.Auto.Step step, string logInfo)
	{
		logs.AppendLine(string.Format("[{0}] {1}", step, logInfo));
		UIUtil.SetText(txtLog, logs.ToString());
	}

	public override bool Shuts()
	{
		OnClickBreak();
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 멈추기.
	/// </summary>
	public void OnClickBreak()
	{
		if (null != onBreak)
			onBreak();
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		if (!isPlaying)
			SetActive(false);
	}
}
