/*
 * Shows the championship result popup: Open brings up the view through MainUI and then fills it
 * from the match data manager, putting each team's name and the game result's away and home scores
 * into four text fields.
 */
using UnityEngine;
using UnityEngine.UI;

//-- Desc : championship match result popup (a drawn match): both teams' name and score
public class MatchResultChampUI : UIBase
{
	[SerializeField]	private Text		text_AwayName	= null;
	[SerializeField]	private Text		text_AwayScore	= null;
	[SerializeField]	private Text		text_HomeName	= null;
	[SerializeField]	private Text		text_HomeScore	= null;

	//-- 챔피언쉽 결과 띄우기
	public static MatchResultChampUI Open(Match.DataManager dataMgr)
	{
		// When ActiveUI gives back null, Apply is skipped and the caller receives null.
		MatchResultChampUI ui = MainUI.ActiveUI<MatchResultChampUI>(UI.MatchResultChampUI, new UIResc("EventMode", "Championship/Custom", "MatchResultChampUI"), 920, true, false);
		if (null != ui)
		{
			ui.Apply(dataMgr);
		}

		return ui;
	}

	public void Apply(Match.DataManager dataMgr)
	{
		// Each source is checked on its own, so a missing team manager leaves the names as they
		// were and a missing game result leaves the scores; a null team gives an empty name.
		if (null == dataMgr)
			return;

		if (null != dataMgr.teamMgr)
		{
			UIUtil.SetText(text_AwayName, (null == dataMgr.teamMgr.awayTeam) ? string.Empty : dataMgr.teamMgr.awayTeam.teamName);
			UIUtil.SetText(text_HomeName, (null == dataMgr.teamMgr.homeTeam) ? string.Empty : dataMgr.teamMgr.homeTeam.teamName);
		}

		if (null != dataMgr.gameResult)
		{
			UIUtil.SetText(text_AwayScore, dataMgr.gameResult.awayScore.ToString());
			UIUtil.SetText(text_HomeScore, dataMgr.gameResult.homeScore.ToString());
		}
	}

	/// <summary>
	/// Back handling closes the popup and returns true to report it as handled.
	/// </summary>
	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	//-- (버튼) 닫기
	public void OnClickClose()
	{
		SetActive(false);
	}
}
