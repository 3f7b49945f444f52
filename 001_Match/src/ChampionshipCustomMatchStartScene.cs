/*
 * Sub-scene shown before a custom championship match: on Enter it activates the start UI, binds
 * its start callback and hides the top bar. When the UI signals start, the game mode is set to the
 * official event match and the loading popup opens before the gameplay scene is loaded. Back and
 * OnBack both load the main menu and report the press as handled.
 */
using UnityEngine;
using Game;
using Match;
using Manage.Local;

public class ChampionshipCustomMatchStartScene : ChampionshipSubScene, IScene
{
	public ChampionshipCustomMatchStartScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) :
		base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public ChampionshipCustomMatchStartSceneUI subSceneUI { get; private set; }

	bool isPacketSend;
	float currStartTime;

	public override void Enter()
    {
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (subSceneUI != null) {
			sceneUI.InactiveSubSceneUI<ChampionshipCustomMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart);
			subSceneUI = null;
		}

		base.Exit();
	}

	public override bool Back()
	{
        AppScene.Load(SceneType.MainMenuScene, false);
        return true;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
        AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	bool Initialize()
	{
		isPacketSend = false;
		currStartTime = 5f;
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomMatchStartSceneUI>(ChampionshipSceneUI.UIType.CustomMatchStart, true);
		if (null != subSceneUI) {
			subSceneUI.onMatchStart = OnMatchStart;
			subSceneUI.Apply();
		}

        MainTopUI.Hide();

        return true;
	}

	void OnMatchStart()
	{
		Debug.LogWarning("=========== OnMatchStart ===========");

		// Sets the match mode first, so it is in place when the gameplay scene load is requested.
		GameData.OnMatchMode(GameMode.EventMatch, GameSubMode.EventMatch_Official);

		// 게임 로딩 팝업
		GameLoadingPageUI.Open();

		// 게임시작
		AppScene.Load(SceneType.GamePlayScene, false);
	}
}
