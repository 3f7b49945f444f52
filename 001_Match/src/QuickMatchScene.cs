/*
 * Drives the quick match screen as a Unity scene: Start registers it with AppScene, initializes
 * app data when needed, then builds a sub scene manager, a protocol object and the UI, in that
 * order. Each frame, Update ticks the manager and watches the status held by QuickMatchManager so
 * that a finished match's result is shown once. AdjustScene maps the current sub scene type to the
 * mode select or prepare UI, or starts result handling. OnStartMatch, wired to the UI's start
 * callback, fills the match data for the chosen mode, records a replay for matches against the
 * computer, and loads the gameplay scene.
 */
using System;
using UnityEngine;
using Teldetec.Framework.State;

public class QuickMatchScene : MonoBehaviour, IScene
{
	/// <summary>
	/// Result flow status kept in QuickMatchManager.Inst.status; Update and AdjustScene switch on
	/// it, and AdjustScene moves versus-user and versus-friend results to ResultWait.
	/// </summary>
	public enum Status
	{
		None,
		Result,
		ResultWait,
	}

	// Properties.
	public QuickMatchSceneUI		sceneUI			{ get; private set; }
	public QuickMatchSceneProtocol	sceneProtocol	{ get; private set; }
	public QuickMatchSceneManager	sceneMgr		{ get; private set; }

	// Privates.
	private bool result;


	// MonoBehaviour
	private void Start()
	{
		AppScene.Push(this);

		// AppData is only initialized when not yet valid, so the scene also works when it is the
		// first one loaded; the main UI settings are applied in the same case.
		if( !AppData.isValid ) {
			AppData.Initialize();
			MainUI.SettingUI();
		}

		// Configurate screen sleep.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Initialize();
	}


	private void OnDestroy()
	{
		Destroy();
	}


	private void Update()
	{
		// sceneMgr is null before Initialize succeeds and after Destroy, so the tick is skipped
		// then.
		if( sceneMgr != null ) 
			sceneMgr.Update();

		switch( QuickMatchManager.Inst.status ) {
			case Status.None: {
					break;
				}
			case Status.Result: {
					// AI Game Finish 
					if( QuickMatchManager.Inst.PlayMode == QuickMatch.Mode.vsUser )
						break;

					// Waits until the UI reports itself valid; the status is reset to None before
					// the end request is sent, so later frames no longer enter this case unless
					// the status is set to Result again.
					if( !result && sceneUI.isValid )
					{
						sceneUI.OnResult();
						result = true;
						QuickMatchManager.Inst.OnStatus(Status.None);
						sceneProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
					}

					break;
				}
		}

	}


	private void FixedUpdate()
	{}


	private void OnDrawGizmos()
	{}


	private void OnApplicationPause(bool pauseStatus)
	{}

	private void OnPauseEvent(bool isPause)
	{}

	// System Flow
	public bool OnBack()
	{
		// While the gameplay scene is the active scene type, back is reported as handled without
		// touching the manager or UI.
		if( AppScene.sceneType == SceneType.GamePlayScene ) {
			return true;
		}

		// The manager decides whether back is allowed; only then is the UI told, and a false
		// return leaves the back request to the caller.
		if( sceneMgr.OnBack() ) {
			sceneUI.OnBack();
			return true;
		}
		return false;
	}


	public bool OnMove(int subScene, int subTab)
	{
		// Before Initialize or after Destroy there is no manager, so the move is refused and
		// AppScene is left unchanged.
		if (sceneMgr == null)
			return false;
		AppScene.Change(subScene);
		AdjustScene();
		return true;
	}

	/// <summary>
	/// Order matters: the manager initializes first so a failure returns false before any request
	/// is sent or UI created; the protocol is initialized before its two info requests; sceneUI
	/// must exist before AdjustScene and Refresh, which both dereference it. The refresh callback
	/// is registered under key 3, the same key Destroy removes.
	/// </summary>
	private bool Initialize()
	{

		// Unlock all locked packets.
		PacketChecker.UnlockAll();

		sceneMgr = new QuickMatchSceneManager();
		if( !sceneMgr.Initialize(this) )
			return false;

		sceneProtocol = new QuickMatchSceneProtocol();
		sceneProtocol.Initialize(this);
		sceneProtocol.OnSend_R_QUICKMATCH_MAININFO();
		sceneProtocol.OnSend_R_QUICKMATCH_INFO();

		// The UI is only created when none is held, and the start callback is only wired when a UI
		// was returned.
		if (null == sceneUI)   
		{
			sceneUI = MainUI.ActiveUI<QuickMatchSceneUI>(UI.QuickMatchScene, new UIResc("QuickMatch", "QuickMatchSceneUI"), 1, true);
		}

		if (sceneUI != null) {
			sceneUI.onStartMatch = OnStartMatch;
		}

		AdjustScene();

		Refresh();

		RefreshUI.Add(this.Refresh, 3);

		return true;
	}


	private void Destroy()
	{
		// Key 3 matches the key passed to RefreshUI.Add in Initialize.
		RefreshUI.Remove(3);

		if (sceneMgr != null)
		{
			sceneMgr.Destroy();
			sceneMgr = null;
		}

		// Clean UI.
		if( sceneUI != null )
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}

		if( sceneProtocol != null )
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		// Runs last, after the manager, UI and protocol references are dropped, so assets they
		// held can be unloaded.
		Resources.UnloadUnusedAssets();
	}

	public void Refresh()
	{
		// Modefy upper status.
		sceneUI.quickMatchModeSelectUI.Apply();

		// Copies the user's current emblem into the shared manager before the prepare UI is
		// refreshed.
		QuickMatchManager.Inst.myTeamEmblem = UserInfo.Inst.emblemTID;
		sceneUI.RefreshPrepareUI();
	}


	public void AdjustScene()
	{
		switch( QuickMatchManager.Inst.status )
		{
			case Status.None: {
					// The stored sub scene type is cast to the sub scene enum; types without a
					// case here, such as Result, leave the UI unchanged.
					switch( (QuickMatchSubScene.Type)AppScene.Inst.subSceneType )
					{
						case QuickMatchSubScene.Type.ModeSelect:
							{
								sceneUI.ActiveUI(QuickMatchSceneUI.UIType.ModeSelect);
								break;
							}

						case QuickMatchSubScene.Type.Match_vsAI:
							{
								sceneUI.SetupPrepareUI(QuickMatch.Mode.vsCom);
								break;
							}

						case QuickMatchSubScene.Type.Match_vsUser:
							{
								sceneUI.SetupPrepareUI(QuickMatch.Mode.vsUser);
								break;
							}

						case QuickMatchSubScene.Type.Match_vsFriend:
							{
								sceneUI.SetupPrepareUI(QuickMatch.Mode.vsFriend);
								break;
							}
					}

					break;
				}

			case Status.Result: {
					// Clearing the flag lets Update show the result again for this new Result
					// status. For matches against another user or a friend the status moves to
					// ResultWait, the server is sent an exit match status, and the waiting UI is
					// shown.
					result = false;
					if( QuickMatchManager.Inst.PlayMode == QuickMatch.Mode.vsUser || QuickMatchManager.Inst.PlayMode == QuickMatch.Mode.vsFriend)
					{
						QuickMatchManager.Inst.OnStatus(Status.ResultWait);
						sceneProtocol.OnSend_N_MATCH_STATUS(global::Match.MatchStatus.Exit);
						WaitingUI.Active(true);
					}
					else if (QuickMatchManager.Inst.PlayMode == QuickMatch.Mode.vsUser)
					{
						if (sceneUI.OnResult())
						{
							result = true;
							QuickMatchManager.Inst.OnStatus(Status.None);
							sceneProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
						}
					}
					break;
				}

			case Status.ResultWait:
				{
					
					break;
				}
		}
	}

	public void OnStartMatch()
	{
		Debug.LogWarning("=========== OnStartMatch ===========");

		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		Match.DataManager matchDataMgr	= quickMatchMgr.matchDataMgr;

		// Against the computer the whole match is built locally: rule, level and innings come from
		// setInfo and the play type table, then both teams, then replay data. The user and friend
		// branches only set the sub mode and build both teams with a pitch count of 0.
		if ((quickMatchMgr.PlayMode == QuickMatch.Mode.vsCom))
		{
			matchDataMgr.ApplyGameMode(Match.GameMode.QuickMatch, Match.GameSubMode.Quick_AI);
			matchDataMgr.SetModuleType(Match.PlayModuleType.SinglePlay);

			Match.DataLoader matchDataLoader    = new Match.DataLoader();
			Match.GameLoader matchGameLoader    = new Match.GameLoader();

			var playTypeData    = PlayTypeSettingTBL.GetData(quickMatchMgr.PlayRuleType);

			matchDataLoader.gameNo              = matchDataMgr.setInfo.gameNo;
			matchDataLoader.gameRule            = matchDataMgr.setInfo.gameRule;
			matchDataLoader.gameLevel           = matchDataMgr.setInfo.gameLevel;

			if (playTypeData != null)
			{
				matchDataLoader.startInning     = playTypeData.startInning;
				matchDataLoader.endInning       = playTypeData.endInning;
			}

			matchDataLoader.playStyle           = matchDataMgr.setInfo.playStyle;
			matchDataLoader.passInning          = matchDataMgr.setInfo.passInning;
			matchDataLoader.stadiumTID          = quickMatchMgr.StadiumTID;
			matchDataLoader.weatherTID          = quickMatchMgr.WeatherTID;
			matchDataLoader.timeTID             = quickMatchMgr.TimeTID;
			matchDataLoader.isWithDH            = matchDataMgr.setInfo.isWithDH;
			matchDataLoader.isTieBreaking       = (quickMatchMgr.PlayRuleType == PlayRuleType.TieBreaking);

			// Random.Range with ints excludes the maximum, hence the +1: with a min of 80 and a
			// max of 100 the count is any value from 80 to 100. Without play type data it stays 0,
			// and both teams get the same count.
			int pitchCount                      = (playTypeData != null ? UnityEngine.Random.Range(playTypeData.minPitchCount, playTypeData.maxPitchCount + 1) : 0);

			// EDIT MatchData
			// Make Team Load Data
			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), UserInfo.Inst.accountID,
											quickMatchMgr.MyTeamField, quickMatchMgr.MyTeamTID, quickMatchMgr.myTeam.emblemTID, quickMatchMgr.myTeam.uniformTID,
											quickMatchMgr.myTeam.starter, pitchCount, UserInfo.Inst.accountName, true);

			// The computer opponent is built with account id 1, while user and friend opponents
			// use opGameIndex.
			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.opTeam.roster.GetMainRosterPlayers(), 1,
											quickMatchMgr.OpponentTeamField, quickMatchMgr.OpponentTeamTID, quickMatchMgr.opTeam.emblemTID, quickMatchMgr.opTeam.uniformTID,
											quickMatchMgr.opTeam.starter, pitchCount, quickMatchMgr.opPlayerName, false);

			// Walks both fields by casting 0 and 1 to FieldType; only the user's team takes its
			// uniform IDs from the uniform table, and each team then fills the away or home load
			// data that matches its field.
			for (int i = 0; i < 2; ++i)
			{
				FieldType field = (FieldType)i;
				Match.TeamInfo     team     = matchDataMgr.teamMgr.GetTeam(field);
				UniformListData uniData = null;

				if (quickMatchMgr.MyTeamField == field)
				{
					uniData							= UniformListTBL.GetData( quickMatchMgr.myTeam.uniformTID );
					team.teamName					= UserInfo.Inst.accountName;
					team.teamUniformTID 			= uniData.TID;
					team.awayUniformTID 			= uniData.awayTID;
					team.homeUniformTID 			= uniData.homeTID;
				}
				else
				{
					team.teamName					= quickMatchMgr.opPlayerName;
				}

				// Add TeamLoadData
				Match.xTeamLoadData teamLoadData    = (field == FieldType.Away ? matchDataLoader.awayTeamData : matchDataLoader.homeTeamData);
				matchDataLoader.MakeTeamLoadData(ref team, ref teamLoadData, field);
			}

			// The game loader is applied to the data manager before the data loader writes its
			// match data into it.
			matchGameLoader.awayTeamInfo.pitchCount = pitchCount;
			matchGameLoader.homeTeamInfo.pitchCount = pitchCount;

			// MatchData Resolve
			matchDataMgr.ApplyGameLoader(matchGameLoader);
			matchDataLoader.ApplyMatchData(matchDataMgr);

			// Replay
			SetReplay(Match.GameMode.QuickMatch, Match.GameSubMode.Quick_AI);
		}
		else if (quickMatchMgr.PlayMode == QuickMatch.Mode.vsUser)
		{
			matchDataMgr.ApplyGameMode(Match.GameMode.QuickMatch, Match.GameSubMode.Quick_User);

			// EDIT MatchData
			// Make Team Load Data
			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), UserInfo.Inst.accountID,
											quickMatchMgr.MyTeamField, quickMatchMgr.MyTeamTID, quickMatchMgr.myTeam.emblemTID, quickMatchMgr.myTeam.uniformTID,
											quickMatchMgr.myTeam.starter, 0, UserInfo.Inst.accountName, true);

			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.opTeam.roster.GetMainRosterPlayers(), quickMatchMgr.opGameIndex,
											quickMatchMgr.OpponentTeamField, quickMatchMgr.OpponentTeamTID, quickMatchMgr.opTeam.emblemTID, quickMatchMgr.opTeam.uniformTID,
											quickMatchMgr.opTeam.starter, 0, quickMatchMgr.opPlayerName, false);
		}
		else if (quickMatchMgr.PlayMode == QuickMatch.Mode.vsFriend)
		{
			matchDataMgr.ApplyGameMode(Match.GameMode.QuickMatch, Match.GameSubMode.Quick_Friend);

			// EDIT MatchData
			// Make Team Load Data
			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), UserInfo.Inst.accountID,
											quickMatchMgr.MyTeamField, quickMatchMgr.MyTeamTID, quickMatchMgr.myTeam.emblemTID, quickMatchMgr.myTeam.uniformTID,
											quickMatchMgr.myTeam.starter, 0, UserInfo.Inst.accountName, true);

			TeamFactory.BuildQuickMatchTeam(matchDataMgr, quickMatchMgr.opTeam.roster.GetMainRosterPlayers(), quickMatchMgr.opGameIndex,
											quickMatchMgr.OpponentTeamField, quickMatchMgr.OpponentTeamTID, quickMatchMgr.opTeam.emblemTID, quickMatchMgr.opTeam.uniformTID,
											quickMatchMgr.opTeam.starter, 0, quickMatchMgr.opPlayerName, false);
		}

		// Common to all modes: sets the match mode, swaps the top UI for the loading page, and
		// stores the current sub scene type in the shared manager before the gameplay scene is
		// loaded.
		GameData.OnMatchMode(Match.GameMode.QuickMatch, Match.GameSubMode.None);

		MainTopUI.Hide();
		GameLoadingPageUI.Open();

		quickMatchMgr.cachesubSceneType = AppScene.Inst.subSceneType;

		AppScene.Load(SceneType.GamePlayScene);
	}

	/// <summary>
	/// Builds replay data from the same setInfo and QuickMatchManager values used for the match and
	/// sets it as the current replay. In OnStartMatch it runs only in the computer branch, after
	/// the match data is applied, so it reads the lineups built there.
	/// </summary>
	public void SetReplay(Match.GameMode mode, Match.GameSubMode subMode)
	{
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		Match.DataManager matchDataMgr = quickMatchMgr.matchDataMgr;

		Replay.MatchInfo matchInfo = new Replay.MatchInfo
		{
			gameNo = matchDataMgr.setInfo.gameNo,
			gameRule = (int)matchDataMgr.setInfo.gameRule,
			gameLevel = (int)matchDataMgr.setInfo.gameLevel,
			playRuleType = (int)quickMatchMgr.PlayRuleType,
			gameMode = (int)mode,
			gameSubMode = (int)subMode,
			playType = 5,
			stadiumTID = quickMatchMgr.StadiumTID,
			weatherTID = quickMatchMgr.WeatherTID,
			timeTID = quickMatchMgr.TimeTID,
			isWithDH = matchDataMgr.setInfo.isWithDH,
			isTieBreaking = (quickMatchMgr.PlayRuleType == PlayRuleType.TieBreaking),
		};

		Replay.Team hTeam;
		SetReplayTeam(FieldType.Home, out hTeam);

		Replay.Team aTeam;
		SetReplayTeam(FieldType.Away, out aTeam);

		DataCenter.ReplayData replayData = new DataCenter.ReplayData();
		replayData.SetMatchInfo(matchInfo);
		replayData.SetTeam(FieldType.Home, hTeam);
		replayData.SetTeam(FieldType.Away, aTeam);
		DataCenter.Inst.replayMgr.SetCurrentReplay(replayData);
	}

	/// <summary>
	/// Picks the home or away QuickMatch team and the matching Match.TeamInfo, then fills a new
	/// Replay.Team; batters are stored with SetPlayer(true) and pitchers with SetPlayer(false).
	/// </summary>
	private void SetReplayTeam(FieldType type, out Replay.Team team)
	{
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		QuickMatch.Team quickMatchTeam = type == FieldType.Home ? quickMatchMgr.HomeTeam : quickMatchMgr.AwayTeam;
		Match.TeamInfo teamInfo = type == FieldType.Home ? quickMatchMgr.matchDataMgr.teamMgr.homeTeam : quickMatchMgr.matchDataMgr.teamMgr.awayTeam;

		team = new Replay.Team();
		team.teamTID = quickMatchTeam.teamTID;
		team.IsHome = FieldType.Home == type;
		team.IsMyTeam = quickMatchTeam.isMyTeam;
		team.uniformTID = quickMatchTeam.uniformTID;
		team.emblemTID = quickMatchTeam.emblemTID;
		team.patchTID = 0;
		team.coachTID = null;
		team.masteryTID = null;
		team.masteryLv = null;

		team.SetPlayer(true, MakeReplayPlayer(teamInfo.GetLineupBatters()));
		team.SetPlayer(false, MakeReplayPlayer(teamInfo.GetLineupPitchers()));
	}

	/// <summary>
	/// The output keeps the input's length and positions: a null player leaves a null entry at that
	/// index, so a lineup of 9 with one empty slot still yields 9 entries.
	/// </summary>
	private Replay.Player[] MakeReplayPlayer(PlayerBase[] players)
	{
		Replay.Player[] replayPlayers = new Replay.Player[players.Length];
		for (int i = 0; i < players.Length; ++i)
		{
			if (players[i] == null)
				continue;

			replayPlayers[i] = new Replay.Player
			{
				TID = players[i].cardTID,
				training = 0,
				skillTID = null,
				condition = (int)players[i].conditionState,
				addStat = null
			};
		}

		return replayPlayers;
	}

}
