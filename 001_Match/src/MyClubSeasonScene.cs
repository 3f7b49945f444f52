using UnityEngine;
using LeagueSeason;

/// <summary>
/// class   : MyClubSeasonScene
/// summary : 마이클럽 시즌 (LeagueSeason 엔진의 페넌트레이스와 포스트시즌).
///           Season : 시즌 시작, 순위표와 다음 경기, 경기 시작 (GamePlayScene 으로, 바로 결과면 여기서 시뮬레이션), 경기 일괄 보고.
///           Season_Game : 유저 경기가 끝난 뒤 라운드의 다른 경기를 시뮬레이션하고 경기 종료를 보낸다 (응답 후 다음 라운드).
/// </summary>
public class MyClubSeasonScene : MyClubSubScene
{
	public MyClubSeasonScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public MyClubSeasonUI subSceneUI { get; private set; }

	MyClub.Season season { get { return myClubMgr.season; } }
	bool isQuick;							//!< 요청한 경기는 바로 결과 (시뮬레이션)
	MyClubSeasonAutoPlayUI autoUI;			//!< 경기 일괄 보고 중 (null : 아님)
	int autoCount, autoMaxCount;
	ScheduleManager scheduleMgr { get { return myClubMgr.season.scheduleMgr; } }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(929115, OnBack);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubSeasonUI>(MyClubSceneUI.UIType.SeasonUI);
		if (null != subSceneUI)
		{
			subSceneUI.onClickStart = OnClickStart;
			subSceneUI.onClickMatch = OnClickMatch;
			subSceneUI.onClickLineup = OnClickLineup;
			subSceneUI.onClickAutoPlay = OnClickAutoPlay;
			subSceneUI.onClickCheat = () => MyClubSeasonCheatBoxUI.Open();
		}
		Refresh();

		if (MyClubScene.Type.Season_Game == sceneType)
			OnMatchFinish();
		else if (MyClub.SeasonLoadState.Ending == season.loadState)
			Net.GProtocol.OnSend_R_SEASON_END();
		else if (MatchState.Playing == scheduleMgr.matchState)
			Net.GProtocol.OnSend_R_SEASON_MATCH_CONTINUE();			// 진행 중이던 경기가 있으면 이어서 한다
	}

	public override bool Back()
	{
		scene.ChangeSubScene(MyClubScene.Type.Home);
		return true;
	}

	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Apply(season);
	}

	#region 시즌 시작 / 종료

	void OnClickStart()
	{
		if (season.isCreate)
			return;

		int level = Mathf.Max(1, scheduleMgr.level);
		MyClubSeasonStartOkBoxUI.Open(level, () => Net.GProtocol.OnSend_R_SEASON_START((byte)level, season.userTeamTID));
	}

	/// <summary>
	/// 시즌 종료 보고의 응답 : 결과를 보여주고, 확인하면 시즌을 정리한다 (새 시즌을 시작할 수 있다)
	/// </summary>
	public void OnSeasonEnd(Net.MyClubSeasonEndData endData)
	{
		season.OnSeasonState(ProgressState.End);
		MyClubSeasonEndResultBoxUI.Open(endData, () => Net.GProtocol.OnSend_R_SEASON_DESTROY());
	}

	#endregion

	#region 경기

	void OnClickMatch()
	{
		// 정규 시즌이 끝났다 : 보상을 받고 (응답이 다음 시리즈) 넘어간다
		if (SeriesType.PennantResult == scheduleMgr.seriesType)
		{
			Net.GProtocol.OnSend_R_SEASON_REWARD();
			return;
		}

		MatchPlay match = scheduleMgr.GetUserMatchPlay();
		if (null == match || match.IsExitsResult())
			return;

		MyClubSeasonMatchSelectBoxUI.Open(playType => RequestMatchStart(match, playType));
	}

	void RequestMatchStart(MatchPlay match, Match.PlayType playType)
	{
		isQuick = (Match.PlayType.Quick == playType);
		byte type = MyClub.Season.ConvertPlayTypeToByte(playType);
		if (scheduleMgr.isPennantRace)
			Net.GProtocol.OnSend_R_SEASON_MATCH_START(type, 0, 0);
		else
			Net.GProtocol.OnSend_R_SEASON_POSTSEASON_MATCH_START(type, 0, match.awayTeamTID, match.homeTeamTID, 0);
	}

	/// <summary>
	/// 경기 일괄 보고 : 남은 경기를 하나씩 바로 결과로 (한 라운드씩, 멈추면 그만)
	/// </summary>
	void OnClickAutoPlay()
	{
		autoMaxCount = season.maxGameCount - season.progressGameCount;
		if (null != autoUI || autoMaxCount <= 0)
			return;

		autoCount = 0;
		autoUI = MyClubSeasonAutoPlayUI.Open();
		autoUI.OnActiveUI(autoCount, autoMaxCount, StopAutoPlay);
		NextAutoPlay();
	}

	void NextAutoPlay()
	{
		MatchPlay match = scheduleMgr.GetUserMatchPlay();
		if (autoCount >= autoMaxCount || null == match || match.IsExitsResult())
		{
			StopAutoPlay();
			return;
		}

		autoUI.OnRefreshUI(++autoCount, autoMaxCount);
		autoUI.OnLOG(MyClub.Auto.Step.MatchStart, string.Format("{0} R{1}", scheduleMgr.seriesType, scheduleMgr.roundNumber));
		RequestMatchStart(match, Match.PlayType.Quick);
	}

	void StopAutoPlay()
	{
		if (null == autoUI)
			return;
		autoUI.OnBreakUI();
		autoUI = null;
	}

	void OnClickLineup()
	{
		MatchPlay match = scheduleMgr.GetUserMatchPlay();
		if (null == match)
			return;

		int teamTID = scheduleMgr.IsUserTeam(match.awayTeamTID) ? match.homeTeamTID : match.awayTeamTID;
		SeasonLineupViewBoxUI.Open(season.teamMgr.FindTeam(teamTID));
	}

	/// <summary>
	/// 경기 시작의 응답 : 경기 데이터는 응답이 채웠다. GamePlayScene 으로
	/// </summary>
	public void OnMatchStart()
	{
		season.OnMatchState(MatchState.Playing);

		// 바로 결과 : 경기를 여기서 시뮬레이션한다
		if (isQuick)
		{
			LeagueSeason.Utility.ApplySimulation(scheduleMgr.matchDataMgr);
			season.OnMatchState(MatchState.Finish);
			OnMatchFinish();
			return;
		}

		GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season);
		scheduleMgr.matchDataMgr.SetModuleType(League.Utility.GetModuleType(scheduleMgr.playType));

		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene);
		AppSound.StopBGMSound();
	}

	/// <summary>
	/// 유저 경기의 결과는 GamePlayScene 이 넣었다 : 라운드의 남은 경기를 시뮬레이션하고 경기 종료를 보낸다
	/// </summary>
	void OnMatchFinish()
	{
		season.OnMatchState(MatchState.Simul);

		Net.Result result = scheduleMgr.isPennantRace ? Net.GProtocol.OnSend_R_SEASON_MATCH_END() : Net.GProtocol.OnSend_R_SEASON_POSTSEASON_MATCH_END();
		if (!result.isOK)
			Debug.LogErrorFormat("[MyClub] season match end failed : {0}", result);
	}

	/// <summary>
	/// 경기 종료의 응답 : 라운드 결과가 순위에 들어갔다. 다음 라운드로
	/// </summary>
	public void OnMatchEnd()
	{
		MatchPlay match = scheduleMgr.GetUserMatchPlay();
		season.OnMatchState(MatchState.Waiting);
		OnProgress(true);

		if (null != autoUI)
		{
			if (null != match && match.IsExitsResult())
				autoUI.OnLOG(MyClub.Auto.Step.MatchResult, string.Format("{0} {1} : {2} {3}", Manage.Utility.GetTeamNameFromTeamTID(match.awayTeamTID), match.matchResult.awayScore, match.matchResult.homeScore, Manage.Utility.GetTeamNameFromTeamTID(match.homeTeamTID)));
			NextAutoPlay();
		}

		if (MyClubScene.Type.Season_Game == sceneType)
			scene.ChangeSubScene(MyClubScene.Type.Season);
	}

	#endregion

	#region 진행

	/// <summary>
	/// 시즌 일정의 다음 진행 (서버가 알려준 다음 시리즈 / 라운드로 넘긴 뒤) : 정규 시즌은 다음 라운드, 정규 시즌 결과는 보여주고 (경기 버튼이 보상),
	/// 포스트시즌은 유저 팀의 시리즈면 다음 경기 아니면 시뮬레이션, 시리즈 결과는 포스트시즌 보상, 시즌 결과는 종료 보고
	/// </summary>
	public void OnProgress(bool isNext)
	{
		ScheduleInfo info = scheduleMgr.scheduleInfo;
		if (isNext)
			scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);

		switch (scheduleMgr.seriesType)
		{
			case SeriesType.PennantRace:
				if (!scheduleMgr.ApplyNextRound())
					Debug.LogErrorFormat("[MyClub] season round({0}) failed!", scheduleMgr.roundNumber);
				break;
			case SeriesType.PostSeason_C:
			case SeriesType.PostSeason_B:
			case SeriesType.PostSeason_A:
			case SeriesType.PostSeason_S:
				if (!scheduleMgr.postSeason.isValid)
				{
					Net.GProtocol.OnSend_R_SEASON_POSTSEASON_INFO();
					break;
				}
				PostSeasonSchedule post = scheduleMgr.postSeason.FindScheduleByUserMatch(scheduleMgr.seriesType);
				if (null == post || !post.isUserMatch || post.isSeriesEnding)
					Net.GProtocol.OnSend_R_SEASON_POSTSEASON_SIMULATION(scheduleMgr.seriesType, scheduleMgr.roundNumber);
				else if (!scheduleMgr.ApplyNextRound())
					Debug.LogErrorFormat("[MyClub] post-season {0} round({1}) failed!", scheduleMgr.seriesType, scheduleMgr.roundNumber);
				break;
			case SeriesType.SeriesResult:
				Net.GProtocol.OnSend_R_SEASON_POSTSEASON_REWARD();
				break;
			case SeriesType.SeasonResult:
			case SeriesType.SeasonEnd:
				Net.GProtocol.OnSend_R_SEASON_END();
				break;
		}

		Refresh();
	}

	#endregion

	void OnBack()
	{
		scene.OnBack();
	}
}
