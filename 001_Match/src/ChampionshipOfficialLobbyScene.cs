/*
 * Lobby sub-scene of the championship scene for official tournaments. Enter activates its UI,
 * applies it and wires the interaction board's callbacks to handlers here. Those handlers open
 * help, reward or lineup popups, ask the official mode to participate, or switch the scene manager
 * to the tryout or final sub-scene. Exit deactivates the UI before the base exit, and Back always
 * leaves for the main menu scene.
 */
using Championship;

public class ChampionshipOfficialLobbyScene : ChampionshipSubScene, IScene
{
	public const bool IS_TEST = true;

	public ChampionshipOfficialLobbySceneUI subSceneUI
	{
		get;
		private set;
	}

	public OfficialMode officialMode => champMgr.officialMode;

	public ChampionshipOfficialLobbyScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene)
		: base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public override void Enter()
	{
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		// Clearing subSceneUI makes a repeated Exit skip the deactivation.
		if (subSceneUI != null)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipOfficialLobbySceneUI>(ChampionshipSceneUI.UIType.OfficialLobby);
			subSceneUI = null;
		}
		base.Exit();
	}

	/// <summary>
	/// Always loads the main menu and reports the back action as handled.
	/// </summary>
	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene);
		return true;
	}

	public override void Adjust()
	{
		base.Adjust();
	}

	public virtual bool OnBack()
	{
		// Defers to the scene manager and passes its result through.
		if (sceneMgr.OnBack())
		{
			return true;
		}
		return false;
	}

	public virtual bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	private bool Initialize()
	{
		// The callbacks are wired after Apply. Apply already lists the rooms, but these callbacks
		// only fire from later clicks.
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialLobbySceneUI>(ChampionshipSceneUI.UIType.OfficialLobby);
		if (null != subSceneUI)
		{
			subSceneUI.Apply();
			subSceneUI.onPopupHelp = OnPopupHelp;
			subSceneUI.onPopupRewardInfo = OnPopupRewardInfo;
			subSceneUI.InteractionBoardUI.onParticipate = OnParticipate;
			subSceneUI.InteractionBoardUI.onPopupLineupView = OnPopupLineupView;
			subSceneUI.InteractionBoardUI.onEnterFinalScene = OnEnterFinalScene;
			subSceneUI.InteractionBoardUI.onEnterPreliminaryScene = OnEnterPreliminaryScene;
		}
		// The top bar's back action routes to Back.
		MainTopUI.Active(951001, OnBackInScene);
		return true;
	}

	private void OnBackInScene()
	{
		Back();
	}

	private void OnPopupHelp()
	{
		ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();
		setInfo.startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule;
		ChampionshipOfficialHelpBoxUI.Open(setInfo);
	}

	private void OnPopupRewardInfo()
	{
		ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();
		ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
	}

	private void OnPopupLineupView(RoomInfo roomInfo)
	{
		if (roomInfo != null)
		{
			ChampionshipLineupPickBoxUI.SetInfo setInfo = new ChampionshipLineupPickBoxUI.SetInfo();
			ChampionshipLineupPickBoxUI.Open(setInfo);
		}
	}

	private void OnPopupLineupSetup(RoomInfo roomInfo)
	{
		if (roomInfo != null)
		{
			switch (roomInfo.modeType)
			{
			case ModeType.None:
			case ModeType.MyClub:
			case ModeType.System:
				break;
			}
			ChampionshipLineupPickBoxUI.SetInfo setInfo = new ChampionshipLineupPickBoxUI.SetInfo();
			ChampionshipLineupPickBoxUI.Open(setInfo);
		}
	}

	private void OnParticipate(RoomInfo roomInfo)
	{
		if (roomInfo != null)
		{
			officialMode.Participate(roomInfo);
		}
	}

	private void OnEnterPreliminaryScene(RoomInfo roomInfo)
	{
		// The room is not passed on; the target sub-scene is chosen by type alone.
		sceneMgr.Change(Type.OfficialTryout);
	}

	private void OnEnterFinalScene(RoomInfo roomInfo)
	{
		sceneMgr.Change(Type.OfficialFinal);
	}
}
