using UnityEngine;

//-- Desc : the app as a whole: its start-up settings, the back key and quitting
public static class AppMaster
{
	public static bool isInitialized { get; private set; }

	public static bool Initialize()
	{
		if (isInitialized)
			return true;

		Application.targetFrameRate	= 60;
		Application.runInBackground	= true;

		isInitialized = true;
		return true;
	}

	//-- the back key: an open box closes first, then the current scene may handle it, else the game asks to quit
	public static void OnBack()
	{
		if (null != UIManager.uiMainMgr && UIManager.uiMainMgr.Shuts())
			return;

		IScene scene = AppScene.scene;
		// a scene that was unloaded is no longer asked (Unity's destroyed object equals null)
		if (null != scene && !(scene is Object && (scene as Object) == null))
		{
			if (scene.OnBack())
				return;
		}

		ShowGameExit();
	}

	public static void ShowGameExit()
	{
		// the question needs the message box of the fixed overlays
		if (null == MessageBoxUI.main)
			MainUI.SettingUI();

		MessageBoxUI.Open(MsgType.OkCancel, OnGameExit, Manage.Utility.GetString(900080));
	}

	static void OnGameExit(MsgID msgID)
	{
		if (MsgID.Ok == msgID)
			ForceQuit();
	}

	public static void ForceQuit()
	{
		Debug.Log("[APP] quit");

		// a running analytics session is closed first; the SDK quits the app when the close is sent (or kept for resending)
		if (RaldaVo.SDK_STATUS.PLAYING == RaldaVo.Constants.SdkStatus)
		{
			RaldaVo.UHMainManager.Get.Quit();
			return;
		}
		Application.Quit();
	}
}
