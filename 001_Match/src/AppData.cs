using UnityEngine;

//-- Desc : the app's data: the tables and strings, the sounds, the broadcast queue, and the timers that run while the app runs
public static class AppData
{
	public static bool isValid { get; private set; }

	public static bool Initialize()
	{
		if (isValid)
			return true;

		if (false == AppTables.isValid)
			AppTables.Initialize();
		if (false == AppTables.isValid)
			Debug.LogError("[APP] tables load failed!");

		if (false == AppString.Initialize())
			Debug.LogError("[APP] strings load failed!");

		// the sounds are listed in the tables
		AppSound.Initialize(null);

		Singleton<BroadCastManager>.Inst.Initialize();
		Singleton<EventTimer>.Inst.Initialize();
		Singleton<ConditionTimer>.Inst.Initialize();
		RaldaVo.UHMainManager.Get.init();

		isValid = true;
		return true;
	}

	//-- each frame (g_AppManager)
	public static void Update()
	{
		if (false == isValid)
			return;

		Singleton<EventTimer>.Inst.OnUpdate();
		Singleton<ConditionTimer>.Inst.OnUpdate();
	}

	public static void Destroy()
	{
		if (false == isValid)
			return;

		Singleton<ConditionTimer>.Inst.Destroy();
		Singleton<EventTimer>.Inst.Destroy();
		Singleton<BroadCastManager>.Inst.Destroy();

		AppSound.Destroy();
		AppString.Destroy();
		AppTables.Destroy();

		isValid = false;
	}
}
