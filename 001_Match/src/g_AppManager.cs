using UnityEngine;


//-- Desc : Project Game Manager
public class g_AppManager : MonoBehaviour
{
	private float backTime = 0;

	//-- Desc : This function is called after object become activated by user.
	private void Start()
	{
		// the analytics SDK starts with the app, before the first screen shows
		RaldaVo.UHMainManager.Get.init();

		// the frame rate display of the developer's keys (L shows or hides it)
		if ( Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor )
			gameObject.AddComponent<FPSDisplay>();
	}


	//-- Desc : This function is called once per frame before Render
	private void Update()
	{
		if ( Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor )
		{
			if ( Input.GetKeyDown( KeyCode.Escape ) == true )
			{
				if(CardOpenFX.isActive) return;

				// 광클하면 그만큼 호출해서 이중체크한당, 일단 0.5f setting
				if( Time.unscaledTime > backTime + 0.5f )
				{
					backTime = Time.unscaledTime;
					AppMaster.OnBack();
				}
			}
	
			if ( Input.GetKeyDown( KeyCode.F2 ) == true )
			{
				//-- 작업중에 테이블 갱신해서 한번씩 체크
				AppTables.Destroy();
				AppTables.Initialize();

				if(Match.Instance.gameMgr != null)
				{
					//-- for editing camera position in PlayReady or PlayBall
					Match.Instance.gameMgr.gameCamera.ReloadCameraData();
				}
			}
				
			if ( Input.GetKeyDown( KeyCode.Tab ) == true )
			{
				ConsoleUI.OnOff();
			}

			// a console command for the server ("/...") goes to it as typed
			string command;
			if ( ConsoleUI.CheckCommand( "/", out command ) == true )
			{
				Net.GProtocol.OnSend_N_COMMAND_CHEAT( command );
			}
		}
		AppData.Update();
	}


	//-- Desc : the app is left (a phone's home key, the quit): the client's stores are written
	private void OnApplicationPause( bool pause )
	{
		if ( pause == true )
			Singleton<ClientDBManager>.Inst.Save();
	}


	//-- Desc : Destroy
	private void OnDestroy()
	{
		//-- Desc : remove ui
		MainUI.CleanUIs();

		//-- Desc : remove data
		AppData.Destroy();
	}
}
