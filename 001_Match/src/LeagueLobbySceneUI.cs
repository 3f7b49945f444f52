using UnityEngine;
using UnityEngine.UI;

//-- Desc : the league's lobby: where the season stands, the schedule of the series going on and the standings;
//          its buttons go on to the next match or start the batch report
public class LeagueLobbySceneUI : UIBase
{
	[SerializeField] Text text_Round = null;
	[SerializeField] Text text_Schedule = null;
	[SerializeField] Text text_Standings = null;

	public System.Action onNextMatch { get; set; }
	public System.Action onAutoPlay { get; set; }

	LeagueSeason.ScheduleManager scheduleMgr => LeagueManager.Inst.scheduleMgr;

	public void Apply()
	{
		UIUtil.SetText(text_Round, string.Format("{0} {1}", scheduleMgr.seriesType, scheduleMgr.roundNumber));
		UIUtil.SetText(text_Schedule, League.Utility.GetScheduleString(scheduleMgr));
		UIUtil.SetText(text_Standings, League.Utility.GetStandingsString(scheduleMgr));
	}

	public void OnClickNextMatch()
	{
		if (null != onNextMatch)
			onNextMatch();
	}

	public void OnClickAutoPlay()
	{
		if (null != onAutoPlay)
			onAutoPlay();
	}
}
