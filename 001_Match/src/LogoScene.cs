/*
 * Logo scene controller. Awake applies AppConfig, and Start registers the scene with AppScene and
 * opens LogoSceneUI. When that UI reports that playback is finished, it shows the waiting UI and
 * loads LoginScene. Destroying the scene drops the UI reference and cleans MainUI's UIs.
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////
/// LogoScene.cs
public class LogoScene : MonoBehaviour, IScene
{
	public LogoSceneUI sceneUI				{ get; private set; }

	private void Awake()
	{
		AppConfig.Setting();
	}
	
	private void Start()
	{
		AppScene.Push(this);

		Initialize();
	}

	private void Update()
	{
		;
	}

	private void OnDestroy()
	{
		Destroy();
	}

	/// <summary>
	/// Back and move requests are always accepted.
	/// </summary>
	public bool OnBack()
	{
		return	true;
	}

	public bool OnMove( int subScene, int subTab )
	{
		return	true;
	}

	bool Initialize()
	{
		Lorrotix.Platform.GPSDK.PushLog("[LogoScene] Initialize");

		sceneUI	= MainUI.ActiveUI<LogoSceneUI>( UI.LogoScene, new UIResc("Logo", "LogoSceneUI"), 1, true );
		if ( null != sceneUI )
		{
			sceneUI.onNextScene	= OnNextEndScene;
		}

		return	true;
	}

	void Destroy()
	{
		if ( null != sceneUI )
		{
			sceneUI			= null;

			MainUI.CleanUIs();
		}
	}

	void OnNextEndScene()
	{
		WaitingUI.Active( true );
		AppScene.Load(SceneType.LoginScene, false);
	}
}
