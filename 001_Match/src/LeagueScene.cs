using UnityEngine;

using League;

public class LeagueScene : MonoBehaviour, IScene
{
    #region Property

    public LeagueSceneUI   sceneUI     { get; private set; }	= null;
	public LeagueSceneManager sceneMgr { get; private set; }	= null;
	public LeagueSceneProtocol	sceneProtocol { get; private set; }	= null;
	public LeagueManager      leagueMgr	{ get => LeagueManager.Inst; }


	#endregion

	#region Framework
	void Start()
	{
		AppScene.Push(this);
		Initialize();
	}

	void Update()
	{
		if (null != sceneMgr) sceneMgr.Update();
	}

	void OnDestroy()
	{
		Destroy();
	}

	public bool OnBack()
	{
		if (AppScene.sceneType == SceneType.GamePlayScene) return true;

		if (sceneMgr.OnBack()) return true;

		AppScene.Load(SceneType.MainMenuScene, false);
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		if (null == sceneMgr) return false;

		sceneMgr.Change((LeagueSubScene.Type)subScene, true);
		return false;
	}
	#endregion


	#region Private Method
	//Init
	void Initialize()
	{
		PacketChecker.UnlockAll();

		sceneMgr = new LeagueSceneManager();
		if (!sceneMgr.Initialize(this)) return;

		sceneProtocol = new LeagueSceneProtocol();
		if (!sceneProtocol.Initialize(this)) return;

		sceneUI = MainUI.ActiveUI<LeagueSceneUI>(UI.LeagueScene, new UIResc("League", string.Empty, "LeagueSceneUI"), 1, true, false);
		if (null != sceneUI)
		{
			//nothing..
		}


        #region [리그 진행 프로토콜에 따른 처리]
        if (leagueMgr.isCreate)
		{
			//로드가 완료된 경우 바로 페넌트레이스 씬으로 이동하도록 하며, 리그 액션도 취하도록 한다.
			if (leagueMgr.isLoadComplete)
			{
                DataGlobalProtocol.Inst.OnSend_N_MISSION_CONTENTS_ENTER(Net.PROTOCOL_TYPE.N_LEAGUE_ENTER);

                ChangeSubScene((LeagueSubScene.Type)Singleton<AppScene>.Inst.subSceneType, true);
			}
			else
			{
				ChangeSubScene(LeagueSubScene.Type.Load, true);
			}
		}
		else
		{
			ChangeSubScene(LeagueSubScene.Type.Start, true);
		}
        #endregion
    }

    //Destroy
    void Destroy()
	{
		if (null != sceneMgr)
		{
			sceneMgr.Destroy();
			sceneMgr = null;
		}

		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}
	}

	public void ChangeSceneByLeagueState()
	{
	}

	//리그 SubScene 변경
	public void ChangeSubScene(LeagueSubScene.Type subScene, bool bForce = false)
	{
		sceneUI.SetActiveAll(false);
		sceneMgr.Change(subScene, bForce);
	}
 
	//다음 경기 처리 
	public void OnNextRound(bool isReset = false, bool isForce = false, bool isSceneMove = true)
	{
		LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;
		LeagueSeason.ScheduleInfo info = scheduleMgr.scheduleInfo;

		//<--------시즌결과가 넘어온 경우
		if (scheduleMgr.seriesType == LeagueSeason.SeriesType.SeriesResult)
		{
			if (isSceneMove) ChangeSubScene(LeagueSubScene.Type.Finish);

			return;
		}


		if(scheduleMgr.seriesType > LeagueSeason.SeriesType.PostSeason_S)
		{
			Debug.LogErrorFormat("!!!--ERROR--!!! : {0}", scheduleMgr.seriesType);
			Debug.Break();
		}

		//<--------결과창에서 처리하면서 리셋이 필요한 경우에는 갱신된 요일 별 정보를 처리하는 경우
		scheduleMgr.RefreshAwardPlayers(false);
		
		if (isReset == false)
		{
			//<-----결과창에서 넘어온 경우
			if(info.seriesType == LeagueSeason.SeriesType.PennantResult)
			{
				if (isSceneMove)
				{
					//<-------페넌트레이스 다음 경기(페넌트레이스의 첫 경기)
					leagueMgr.OnState(LeagueSeason.ProgressState.Ing);
					ChangeSubScene(LeagueSubScene.Type.MatchMain);
				}

				return;
			}
		}
		//<--------리셋이 필요한 경우
		else
		{
			//<-------페넌트레이스의 다음 진행이 페넌트레이스 결과인 경우
			if (info.seriesType == LeagueSeason.SeriesType.PennantRace
				&& info.nextSeriesType == LeagueSeason.SeriesType.PennantResult)
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);

				if (isSceneMove)
				{
					//<-------페넌트레이스 다음 경기(페넌트레이스의 첫 경기)
					leagueMgr.OnState(LeagueSeason.ProgressState.Ing);
					ChangeSubScene(LeagueSubScene.Type.MatchMain);
				}

				return;
			}
			//<--------페넌트레이스 결과인 경우
			else if (info.seriesType == LeagueSeason.SeriesType.PennantResult)
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);

				//<--------페넌트레이스 결과의 다음 진행이 포스트 시즌이 있는 경우
				if (info.isHasPostSeason)
				{
					sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_INFO();
				}
				else
				{
					if (info.seriesType != LeagueSeason.SeriesType.SeasonResult)
					{
						Debug.LogErrorFormat("!!!--ERROR--!!! : {0}", info.seriesType);
						Debug.Break();
					}

					if (isSceneMove) ChangeSubScene(LeagueSubScene.Type.Finish);
				}

				return;
			}
			//<-------결과처리에서 다음 진행이 포스트 시즌의 결과인 경우
			else if(info.nextSeriesType == LeagueSeason.SeriesType.SeriesResult)
			{
				//다음 진행방향이 포스트시즌의 결과로 잡힌 경우
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);

				if (isSceneMove) ChangeSubScene(LeagueSubScene.Type.Finish);

				return;
			}

			#region [포스트시즌 시리즈 리셋]
			if (info.seriesType == LeagueSeason.SeriesType.PostSeason_C && info.nextSeriesType == LeagueSeason.SeriesType.PostSeason_B)
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);
				if (info.isHasPostSeason == false)
				{
					Debug.LogError("!!!--ERROR--!!!");
					Debug.Break();
				}

				scheduleMgr.ApplyNextSeries(LeagueSeason.SeriesType.PostSeason_B);
			}

			if(info.seriesType == LeagueSeason.SeriesType.PostSeason_B && info.nextSeriesType == LeagueSeason.SeriesType.PostSeason_A)
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);
				if(info.isHasPostSeason == false)
				{
					Debug.LogError("!!!--ERROR--!!!");
					Debug.Break();
				}

				scheduleMgr.ApplyNextSeries(LeagueSeason.SeriesType.PostSeason_A);
			}

			if(info.seriesType == LeagueSeason.SeriesType.PostSeason_A && info.nextSeriesType == LeagueSeason.SeriesType.PostSeason_S)
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);
				if (info.isHasPostSeason == false)
				{
					Debug.LogError("!!!--ERROR--!!!");
					Debug.Break();
				}

				scheduleMgr.ApplyNextSeries(LeagueSeason.SeriesType.PostSeason_S);
			}
			else
			{
				scheduleMgr.Reset(info.nextSeriesType, info.nextRoundNumber);

			}
			#endregion
		}

		#region [(포스트 시즌의 적용)]----------
		if (!scheduleMgr.isPennantRace)
		{
			//명령하는 구단이 포스트시즌 대진중 있는 지를 확인
			LeagueSeason.PostSeasonSchedule post = scheduleMgr.postSeason.FindScheduleByUserMatch(scheduleMgr.seriesType);
			if (null == post || post.isUserMatch == false || (post.isSeriesEnding == true && false == scheduleMgr.postSeason.IsSeriesEnding(scheduleMgr.seriesType)))
			{
				//명령하는 구단이 없는 경우
				if (isSceneMove)
				{
					ChangeSubScene(LeagueSubScene.Type.MatchSimulate, true);
				}

				return;
			}
		}
		#endregion


		if (scheduleMgr.ApplyNextRound())
		{
			//진짜 씬 변경의 경우에만 State값 변경
			if (isSceneMove)
			{
				leagueMgr.OnState(LeagueSeason.ProgressState.Ing);
				ChangeSubScene(LeagueSubScene.Type.MatchMain, isForce);
			}
		}
		else
		{
			Debug.LogError("!!!--ERROR--!!!");
			Debug.Break();
		}
	}


	//경기 실행
	public void OnMatchStart()
	{
		LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;
		Match.DataManager matchDateMgr = scheduleMgr.matchDataMgr;
		
		//리그 중 상태 갱신 
		LeagueManager.Inst.OnMatchState(LeagueSeason.MatchState.Playing);

		//GameData의 기본 셋팅
		GameData.OnMatchMode(Match.GameMode.League, Match.GameSubMode.None);

		//GamePlay 데이타 셋팅
		matchDateMgr.SetModuleType(League.Utility.GetModuleType(scheduleMgr.playType));

		//Game Play Scene으로 이동
		//Home/Road 여부에 따른 매치 모드는 GamePlayScene으로 이동한 후에 자동으로 체크 하게 됨.
		if (scheduleMgr.isQuickPlay == false)
		{
            GameLoadingPageUI.Open();

            AppScene.Load(SceneType.GamePlayScene);
			AppSound.StopBGMSound();
		}
		//Quick&in progress
		else
		{
			ChangeSubScene(LeagueSubScene.Type.MatchQuick);
		}
	}


	//결과창이 끝난 경우에는 기본의 정보만 갱신하도록 하며, 처리는 각 결과창에서 처리할 내용.
	public void OnCompleteResult()
	{
		LeagueSeason.ScheduleManager scheduleMgr = leagueMgr.scheduleMgr;

		//각 결과창에서 처리하면서 필요한 경우에만 
		//Match의 Round_End 패킷의 정보를 갱신하지 않고 다음 라운드(Match의 Round_End 패킷의 정보 갱신)
		switch (scheduleMgr.seriesType)
		{
			case LeagueSeason.SeriesType.PennantResult:
				//must, 수동으로 리셋을 하지 않고 nextRoundInfo의 이터레어터 처리. 
				OnNextRound(true, false);
				break;
			case LeagueSeason.SeriesType.SeriesResult:
            {
					if (scheduleMgr.scheduleInfo.nextSeriesType != LeagueSeason.SeriesType.SeasonResult)
					{
						Debug.LogErrorFormat("!!!--ERROR--!!! : {0}", scheduleMgr.scheduleInfo.nextSeriesType);
						Debug.Break();
					}

					leagueMgr.OnState(LeagueSeason.ProgressState.Result);
					scheduleMgr.Reset(LeagueSeason.SeriesType.SeasonResult);
					ChangeSubScene(LeagueSubScene.Type.Result);
				}
				break;
			case LeagueSeason.SeriesType.SeasonResult:
				leagueMgr.OnState(LeagueSeason.ProgressState.End);
				ChangeSubScene(LeagueSubScene.Type.Result);
				break;
		}
	}
	#endregion
}
