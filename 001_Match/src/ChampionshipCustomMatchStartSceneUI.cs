/*
 * Pre-match panel: Init loads a MatchStartUI under this object once, and Apply fills its set info
 * from the custom mode's match manager, one side per team. For each team it takes the user emblem
 * and the two GetLineupTotalOverall results (true for the top row, false for the bottom) as text,
 * then hands the set info and match manager to the inner view. The inner view's start callback is
 * passed on to onMatchStart.
 */
using UnityEngine;
using Game;
using Match;
using Manage.Local;
using Manage.Emblem;

public class ChampionshipCustomMatchStartSceneUI : UIBase {
    #region Instance Member Fields

    MatchStartUI matchStartUI { get; set; }

    #endregion

    EventModeManager eventModeMgr { get { return Singleton<EventModeManager>.Inst; } }
	ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }
	Match.DataManager matchMgr { get { return champMgr.customMode.matchMgr; } }

    #region Public Fields

    public System.Action onMatchStart { get; set; }

    #endregion

    #region UIBase Methods

    public override void Init()
    {
		base.Init();

		if (null == matchStartUI) {
			matchStartUI = MatchStartUI.Load(gameObject);
		}
    }

    #endregion
        
	public void Apply()
	{
		// Does nothing if Init could not load the inner view.
		if (null != matchStartUI) {
			var setInfo = matchStartUI.GetSetInfo();
			var awayTeam = matchMgr.teamMgr.awayTeam;
			var homeTeam = matchMgr.teamMgr.homeTeam;

			setInfo.topDataTitle = Manage.Utility.GetString(950058);
			setInfo.botDataTitle = Manage.Utility.GetString(950059);

			var awayOverall = awayTeam.GetLineupTotalOverall(true);
			var awayAverage = awayTeam.GetLineupTotalOverall(false);

			setInfo.awayEmblem = Utility.GetUserEmblem(awayTeam.userEmblemTID);
			setInfo.awayTopData = awayOverall.ToString();
			setInfo.awayBotData = awayAverage.ToString();

			var homeOverall = homeTeam.GetLineupTotalOverall(true);
			var homeAverage = homeTeam.GetLineupTotalOverall(false);

			setInfo.homeEmblem = Utility.GetUserEmblem(homeTeam.userEmblemTID);
			setInfo.homeTopData = homeOverall.ToString();
			setInfo.homeBotData = homeAverage.ToString();

			setInfo.onMatchStart = OnMatchStart;
			matchStartUI.Apply(matchMgr, setInfo);
		}
	}

    void OnMatchStart()
	{
		if (onMatchStart != null)
			onMatchStart();
	}
}
