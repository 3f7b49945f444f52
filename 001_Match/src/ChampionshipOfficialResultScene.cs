/// <summary>
/// Official result sub-scene of the championship scene. Enter activates and applies its UI and
/// wires the help and reward-confirm callbacks to handlers that open the help box on its base-rule
/// tab or the reward info box. Exit deactivates the UI and nulls the reference before calling the
/// base, so a repeated Exit skips the deactivation. Back, which the top bar's back action also
/// reaches, always loads the main menu scene and returns true; OnBack returns whatever the scene
/// manager's OnBack returns.
/// </summary>
public class ChampionshipOfficialResultScene : ChampionshipSubScene, IScene
{
	public ChampionshipOfficialResultSceneUI subSceneUI
	{
		get;
		private set;
	}

	public ChampionshipOfficialResultScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene)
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
		if (subSceneUI != null)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipOfficialResultSceneUI>(ChampionshipSceneUI.UIType.OfficialResult);
			subSceneUI = null;
		}
		base.Exit();
	}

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
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipOfficialResultSceneUI>(ChampionshipSceneUI.UIType.OfficialResult);
		if (null != subSceneUI)
		{
			subSceneUI.Apply();
			subSceneUI.onOpenHelpPopup = OnOpenHelpPopup;
			subSceneUI.onOpenRewardConfirmPopup = OnOpenRewardConfirmPopup;
		}
		MainTopUI.Active(951001, OnBackInScene);
		return true;
	}

	private void OnBackInScene()
	{
		Back();
	}

	private void OnOpenHelpPopup()
	{
		ChampionshipOfficialHelpBoxUI.SetInfo setInfo = new ChampionshipOfficialHelpBoxUI.SetInfo();
		setInfo.startTab = ChampionshipOfficialHelpBoxUI.Type.BaseRule;
		ChampionshipOfficialHelpBoxUI.Open(setInfo);
	}

	private void OnOpenRewardConfirmPopup()
	{
		ChampionshipOfficialRewardInfoBoxUI.SetInfo setInfo = new ChampionshipOfficialRewardInfoBoxUI.SetInfo();
		ChampionshipOfficialRewardInfoBoxUI.Open(setInfo);
	}
}
