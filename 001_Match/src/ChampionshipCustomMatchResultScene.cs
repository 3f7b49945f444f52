/*
 * Sub-scene shown after a custom championship match: on Enter it sends the match exit status,
 * activates the result UI with OK bound to a return to the custom room sub-scene, and sets the top
 * bar with no back button or user info. Back and OnBack both defer to sceneMgr.OnBack. Exit
 * releases the UI and reactivates the mission guide.
 */
using UnityEngine;
using Game;
using Championship;
using Manage.Emblem;

public class ChampionshipCustomMatchResultScene : ChampionshipSubScene, IScene
{
    #region Instance Constructors

	public ChampionshipCustomMatchResultScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) :
        base(_scene, _type, bRootScene, bBackScene)
	{
	}

    #endregion

    #region Public Properties

    public ChampionshipCustomMatchResultSceneUI subSceneUI { get; private set; }

    #endregion

    #region IScene Methods

    public override void Enter()
    {
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (subSceneUI != null) {
			sceneUI.InactiveSubSceneUI<ChampionshipCustomMatchResultSceneUI>(ChampionshipSceneUI.UIType.CustomMatchResult);
			subSceneUI = null;
		}

		// Runs on every exit, whether or not the UI was created.
		MissionGuideUI.Active();
		base.Exit();
	}

	public override bool Back()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public bool OnBack()
	{
		if (sceneMgr.OnBack())
			return true;

		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

    #endregion

	bool Initialize()
	{
		// 매치 종료통보
		sceneProtocol.OnSend_N_MATCH_STATUS(Match.MatchStatus.Exit);

		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomMatchResultSceneUI>(ChampionshipSceneUI.UIType.CustomMatchResult, true);
		if (null != subSceneUI) {
			subSceneUI.onClickOk = OnResultOK;
			subSceneUI.Apply();
		}

		MainTopUI.Active(950004, null, null);
		MainTopUI.HideBackButton();
		MainTopUI.DisableUserInfo();
        return true;
	}

	void OnResultOK()
	{
		// OK returns to the room sub-scene, not the lobby.
		scene.ChangeSubScene(Type.CustompRoom, true);
	}
}
