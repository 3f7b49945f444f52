using UnityEngine;
using UnityEngine.UI;

//-- Desc : after the round: the user's match, the round's results and the standings; next goes on to the next round
public class LeagueMatchResultSceneUI : UIBase
{
	[SerializeField] Text text_Score = null;
	[SerializeField] Text text_Results = null;
	[SerializeField] Text text_Standings = null;

	public System.Action onNext { get; set; }

	LeagueSeason.ScheduleManager scheduleMgr => LeagueManager.Inst.scheduleMgr;

	public void Apply()
	{
		LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
		UIUtil.SetText(text_Score, (null == userMatch) ? string.Empty : League.Utility.GetMatchString(userMatch.matchInfo));
		UIUtil.SetText(text_Results, League.Utility.GetScheduleString(scheduleMgr, scheduleMgr.roundNumber));
		UIUtil.SetText(text_Standings, League.Utility.GetStandingsString(scheduleMgr));
	}

	public void OnClickNext()
	{
		if (null != onNext)
			onNext();
	}
}
