using UnityEngine;
using UnityEngine.UI;

//-- Desc : before the user's match: the match (or the end of the series); played on the field or quickly
public class LeagueMatchMainSceneUI : UIBase
{
	[SerializeField] Text text_Match = null;

	public System.Action<Match.PlayType> onMatchStart { get; set; }

	LeagueSeason.ScheduleManager scheduleMgr => LeagueManager.Inst.scheduleMgr;

	public void Apply()
	{
		LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
		UIUtil.SetText(text_Match, (null == userMatch) ? scheduleMgr.seriesType.ToString() : League.Utility.GetMatchString(userMatch.matchInfo));
	}

	public void OnClickPlay()
	{
		if (null != onMatchStart)
			onMatchStart(Match.PlayType.Play);
	}

	public void OnClickQuick()
	{
		if (null != onMatchStart)
			onMatchStart(Match.PlayType.Quick);
	}
}
