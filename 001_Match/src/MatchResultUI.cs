/*
 * Fills the post-match score board. SetResult shows team names and scores with the round group
 * hidden, while SetResultChamp also reads the championship manager's current match and shows its
 * round name. Clear blanks every text and hides the round group, and Init runs it so the board
 * starts empty.
 */
using UnityEngine;
using UnityEngine.UI;

//-- Desc : the score board after a match: both teams' name and score (a championship match also shows its round)
public class MatchResultUI : UIBase
{
	[SerializeField]	private Text		text_AwayName	= null;
	[SerializeField]	private Text		text_AwayScore	= null;
	[SerializeField]	private Text		text_HomeName	= null;
	[SerializeField]	private Text		text_HomeScore	= null;
	[SerializeField]	private GameObject	go_ChampGroup	= null;	//!< 챔피언십 라운드 표시
	[SerializeField]	private Text		text_Round		= null;

	public override void Init()
	{
		base.Init();
		// Runs after base.Init, so the board shows no names, scores or round until a result is
		// set.
		Clear();
	}

	public override void Clear()
	{
		UIUtil.SetText(text_AwayName, string.Empty);
		UIUtil.SetText(text_AwayScore, string.Empty);
		UIUtil.SetText(text_HomeName, string.Empty);
		UIUtil.SetText(text_HomeScore, string.Empty);
		UIUtil.SetText(text_Round, string.Empty);
		UIUtil.SetActive(go_ChampGroup, false);

		base.Clear();
	}

	//-- nothing of its own to close: the scene UI goes on to its own back handling
	public override bool Shuts()
	{
		return false;
	}

	public void SetResult(Match.DataManager dataMgr)
	{
		// Hidden here so a board that showed a championship round earlier does not keep it for a
		// normal match.
		UIUtil.SetActive(go_ChampGroup, false);
		ApplyScore(dataMgr);
	}

	public void SetResultChamp(Match.DataManager dataMgr)
	{
		ApplyScore(dataMgr);

		Championship.CustomMode customMode = Singleton<ChampionshipManager>.Inst.customMode;
		Championship.RoundMatch currMatch = (null == customMode) ? null : customMode.currMatch;
		// If there is no custom mode, no current match or no room info, only the round group is
		// hidden; the names and scores that ApplyScore already set stay.
		if (null == currMatch || null == customMode.roomInfo)
		{
			UIUtil.SetActive(go_ChampGroup, false);
			return;
		}

		// The match's round number and the room's total rounds give a "round of" value, and its
		// display name goes into text_Round.
		int roundOf = Championship.Utility.GetRoundof(currMatch.roundNo, customMode.roomInfo.totalRound);
		UIUtil.SetActive(go_ChampGroup, true);
		UIUtil.SetText(text_Round, Championship.Utility.GetChampionshipRoundOfName(roundOf));
	}

	void ApplyScore(Match.DataManager dataMgr)
	{
		// A null manager changes nothing. Names are set only when the team manager exists and
		// scores only when the game result exists, so a missing source leaves the earlier text in
		// place.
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
}
