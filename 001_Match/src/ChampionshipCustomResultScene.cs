/*
 * Final results sub-scene of a custom championship: Enter activates the result UI with its reward
 * action bound to the tournament reward request, and turns off the top bar's back button, home and
 * user info. Back only shows a message and stays, so leaving goes through OnRewardComplete.
 */
using Game;
using Championship;

public class ChampionshipCustomResultScene : ChampionshipSubScene, IScene
{
	public ChampionshipCustomResultScene(ChampionshipScene _scene, Type _type, bool bRootScene, bool bBackScene) :
        base(_scene, _type, bRootScene, bBackScene)
	{
	}

	public ChampionshipCustomResultSceneUI subSceneUI { get; private set; }

	public override void Enter()
    {
		base.Enter();
		Initialize();
	}

	public override void Exit()
	{
		if (subSceneUI != null) {
			sceneUI.InactiveSubSceneUI<ChampionshipCustomResultSceneUI>(ChampionshipSceneUI.UIType.CustomResult);
			subSceneUI = null;
		}

		base.Exit();
	}

	public override bool Back()
	{
        // Returns true without changing scene, so the back press ends here.
        MessageBoxUI.Open(MsgType.Ok, 950093);
        return true;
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

    bool Initialize()
    {
        subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomResultSceneUI>(ChampionshipSceneUI.UIType.CustomResult, true);
        if (null != subSceneUI) {
            subSceneUI.onReward = OnRewardView;
            subSceneUI.Apply();
        }

		// The top bar callback also routes to Back, which only shows the message.
		MainTopUI.Active(950003, OnBackInScene);
        MainTopUI.HideBackButton();
        MainTopUI.DisableUserInfo();
        MainTopUI.DisableHome();
		return true;
	}

    void OnRewardView()
    {
        sceneProtocol.OnSend_R_CHAMP_TOURNAMENT_REWARD();
    }

    public void OnRewardComplete()
    {
        // Clears custom mode state, closes the championship server connection if it is open, then
        // loads the main menu.
        Singleton<ChampionshipManager>.Inst.customMode.Reset();

        if (Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER))
            Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.CHAMPSERVER);

        AppScene.Load(SceneType.MainMenuScene, true);
    }

    void OnBackInScene()
    {
        Back();
    }
}
