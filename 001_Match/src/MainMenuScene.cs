using UnityEngine;

//-- Desc : the main menu, the hub the game arrives in after login and every mode returns to: the top bar with the user's
//          info and money, the mode buttons that load each mode's scene, the banners and the play boards of the user's modes;
//          the first visit shows the guide.
//          Back is not handled here, so AppMaster asks to quit.
public class MainMenuScene : MonoBehaviour, IScene
{
	#region property

	public MainMenuSceneUI			sceneUI			{ get; private set; }
	public MainMenuSceneProtocol	sceneProtocol	{ get; private set; }

	#endregion

	#region unity

	void Start()
	{
		AppScene.Push(this);

		Initialize();
	}

	void OnDestroy()
	{
		Destroy();
	}

	#endregion

	public bool OnBack()
	{
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}

	#region method

	void Initialize()
	{
		PacketChecker.UnlockAll();

		sceneProtocol = new MainMenuSceneProtocol();
		if (!sceneProtocol.Initialize(this)) return;

		MainUI.SettingUI();
		sceneUI = MainUI.ActiveUI<MainMenuSceneUI>(UI.MainMenuScene, new UIResc("MainMenu", "MainMenuSceneUI"), 1, true, false);

		MainTopUI.Active(string.Empty);
		MainTopUI.HideBackButton();
		MainTopUI.DisableHome();
		BroadcastUI.Active(true);

		if (null != sceneUI)
			sceneUI.Apply();

		BannerSystem.ShowBanner();

		// the first visit shows the guide to the top bar's parts, once
		if (false == GameSetting.GetSetting_Bool(SettingType.FirstStart))
			MainMenuGuideUI.Open(() => GameSetting.UpdateSetting(SettingType.FirstStart, true));
	}

	void Destroy()
	{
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

	#endregion
}
