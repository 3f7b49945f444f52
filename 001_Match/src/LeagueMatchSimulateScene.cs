using UnityEngine;

//-- Desc : a post season series without the user's team: its games are simulated round by round until the series ends,
//          then its results go to the server (the reply goes on to the next series)
public class LeagueMatchSimulateScene : LeagueSubScene
{
	public LeagueMatchSimulateScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		LeagueSeason.SeriesType seriesType = scheduleMgr.seriesType;
		LeagueSeason.PostSeason postSeason = scheduleMgr.postSeason;
		int startRound = scheduleMgr.roundNumber;
		for (int round = startRound; !postSeason.IsSeriesEnding(seriesType) && postSeason.ApplyNextRound(seriesType, round); ++round)
		{
			leagueMgr.OnMatchState(LeagueSeason.MatchState.Simul);
			leagueMgr.OnMatchState(LeagueSeason.MatchState.Result);
		}

		sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_SIMULATION(seriesType, startRound);
	}

	public override bool Back()
	{
		return true;
	}
}
