/*
 * Login state that starts the tutorial match before patching finishes. Enter builds a
 * Tutorial-mode DataManager and fills a DataLoader and GameLoader with fixed match settings and
 * two tutorial teams. It hands them to GameData and loads the game play scene additively. It then
 * hides the login UI, flags the scene as in tutorial, and moves to SEQ_PATCH so base patching
 * starts while the game scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Match;

public class LoginSeq_Tutorial : LoginSceneSequenceState
{
	public LoginSeq_Tutorial( TStateManager<LoginSequence> mgr, LoginScene scene ) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		AppTables.Initialize();

		// GameData 구성
		DataManager dataMgr = new DataManager(GameMode.Tutorial);
		dataMgr.Destroy();
		dataMgr.ApplyGameMode(GameMode.Tutorial, GameSubMode.None);
		dataMgr.SetModuleType(PlayModuleType.SingleTutorial);
		DataLoader dataLoader = new DataLoader();
		GameLoader gameLoader = new GameLoader();

		// 게입설정 데이터
		dataLoader.gameNo					= dataMgr.setInfo.gameNo;
		dataLoader.gameRule					= dataMgr.setInfo.gameRule;
		dataLoader.gameLevel				= dataMgr.setInfo.gameLevel;
		dataLoader.startInning				= 1;
		dataLoader.endInning				= 9;
		dataLoader.stadiumTID				= 200001;
		dataLoader.weatherTID				= 1;
		dataLoader.timeTID					= 1;
		dataLoader.isWithDH					= true;
		dataLoader.isTieBreaking			= false;

		TeamInfo teamInfo;
		xTeamLoadData teamData;
		// Both teams must exist in teamMgr before their info is read into the home and away load
		// data below.
		BuildTutorialTeam(dataMgr, FieldType.Home, 201801, 1);
		BuildTutorialTeam(dataMgr, FieldType.Away, 201802, 2);

		// Home 팀
		teamInfo							= dataMgr.teamMgr.GetTeam(FieldType.Home);
		teamData							= dataLoader.homeTeamData;
		dataLoader.MakeTeamLoadData(ref teamInfo, ref teamData, FieldType.Home);

		// Away 팀
		teamInfo							= dataMgr.teamMgr.GetTeam(FieldType.Away);
		teamData							= dataLoader.awayTeamData;
		dataLoader.MakeTeamLoadData(ref teamInfo, ref teamData, FieldType.Away);

		// 게임룰 데이터
		gameLoader.awayTeamInfo.pitchCount	= 0;
		gameLoader.homeTeamInfo.pitchCount	= 0;
		gameLoader.isNetMode				= false;

		gameLoader.playType					= PlayType.Play;
		gameLoader.playTypeBegin			= gameLoader.playType;

		// The GameLoader is applied to dataMgr before the loader's match data, and both happen
		// before GameData.OnMatchMode.
		dataMgr.ApplyGameLoader(gameLoader);
		dataLoader.ApplyMatchData(dataMgr);

		GameData.OnMatchMode(dataMgr, GameMode.Tutorial, GameSubMode.None);

		GameLoadingPageUI.Open();
		// Additive loading keeps the login scene and this sequence alive while the game scene
		// loads.
		SceneManager.LoadSceneAsync(SceneType.GamePlayScene.ToString(), LoadSceneMode.Additive);

		if ( null != scene ) 
		{
			scene.sceneUI.SetActive(false);
		}
		scene.isTutorial = true;

		sequenceMgr.ChangeState( LoginSequence.SEQ_PATCH );
	}

	void BuildTutorialTeam(DataManager dataMgr, FieldType field, int teamTID, int uniformTID)
	{
		// Uses the first lineup row for teamTID, so the table needs at least one row or the index
		// throws. That row's teamTID is passed as both team IDs, and the away side gets true as
		// the last argument.
		List<QuickMatchTeamLineupData> lineupDataList = QuickMatchTeamLineupTBL.GetData(teamTID);
		TeamFactory.BuildTutorialTeam(dataMgr, lineupDataList[0].teamTID, field, lineupDataList[0].teamTID, 0, uniformTID, null, 0, 0, field == FieldType.Away);
	}
}
