/*
 * Prepares the pre-match screen of an official match from the official mode's match data. Init
 * loads the shared match-start widget onto this object once. Apply then fills it with both teams'
 * emblems and two lineup overall totals per team and hands it the match manager. The widget's
 * start callback is forwarded to onMatchStart.
 */
using Manage;
using Manage.Emblem;
using Match;

public class ChampionshipOfficialMatchStartSceneUI : UIBase
{
	private MatchStartUI matchStartUI;

	private EventModeManager eventModeMgr => Singleton<EventModeManager>.Inst;

	private ChampionshipManager champMgr => Singleton<ChampionshipManager>.Inst;

	private Match.DataManager matchMgr => champMgr.officialMode.matchMgr;

	public System.Action onMatchStart
	{
		get;
		set;
	}

	public override void Init()
	{
		base.Init();
		// The guard keeps a repeated Init from loading a second widget.
		if (null == matchStartUI)
		{
			matchStartUI = MatchStartUI.Load(base.gameObject);
		}
	}

	public void Apply()
	{
		// Without a loaded widget Apply does nothing, so Init must run first.
		if (null != matchStartUI)
		{
			MatchStartUI.SetInfo setInfo = matchStartUI.GetSetInfo();
			TeamInfo awayTeam = matchMgr.teamMgr.awayTeam;
			TeamInfo homeTeam = matchMgr.teamMgr.homeTeam;
			setInfo.topDataTitle = Manage.Utility.GetString(950058);
			setInfo.botDataTitle = Manage.Utility.GetString(950059);
			// For both teams, the pitcher total fills the top row and the non-pitcher total fills
			// the bottom row.
			int lineupTotalOverall = awayTeam.GetLineupTotalOverall(bPitcher: true);
			int lineupTotalOverall2 = awayTeam.GetLineupTotalOverall(bPitcher: false);
			setInfo.awayEmblem = Manage.Emblem.Utility.GetUserEmblem(awayTeam.userEmblemTID);
			setInfo.awayTopData = lineupTotalOverall.ToString();
			setInfo.awayBotData = lineupTotalOverall2.ToString();
			lineupTotalOverall = homeTeam.GetLineupTotalOverall(bPitcher: true);
			lineupTotalOverall2 = homeTeam.GetLineupTotalOverall(bPitcher: false);
			setInfo.homeEmblem = Manage.Emblem.Utility.GetUserEmblem(homeTeam.userEmblemTID);
			setInfo.homeTopData = lineupTotalOverall.ToString();
			setInfo.homeBotData = lineupTotalOverall2.ToString();
			setInfo.onMatchStart = OnMatchStart;
			matchStartUI.Apply(matchMgr, setInfo);
		}
	}

	private void OnMatchStart()
	{
		onMatchStart?.Invoke();
	}
}
