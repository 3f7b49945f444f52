using UnityEngine;

//-- Desc : the app's data: the tables and strings, the sounds, the broadcast queue, the local database, the timers that run while the app runs,
//          and the user's data managers that the login's loads fill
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

		// the local database (GlobalDataBase reads what it returns), its record table made at the start
		Lorrotix.DB.DataBaseManager.Inst.Initialize();
		Lorrotix.DB.DataBaseManager.Inst.AddDataBase("KBO3_LocaL_DataBase");
		Lorrotix.DB.DataBaseManager.Inst.RegistReadCallback(Singleton<GlobalDataBase>.Inst.OnReadDataBase);
		Singleton<GlobalDataBase>.Inst.OnExec_CREATE_GAMERECORD();
		Singleton<ConditionTimer>.Inst.Initialize();

		Singleton<ItemManager>.Inst.Initialize();
		Singleton<MissionManager>.Inst.Initialize();
		Singleton<MyClubManager>.Inst.Initialize();
		Singleton<QuickMatchManager>.Inst.Initialize();
		Singleton<ChallengeManager>.Inst.Initialize();
		Singleton<EventModeManager>.Inst.Initialize();
		Singleton<ChampionshipManager>.Inst.Initialize();
		if (null == DataCenter.Inst.replayMgr)
			DataCenter.Inst.Initialize();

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

		Singleton<ChallengeManager>.Inst.Destroy();
		Singleton<MyClubManager>.Inst.Destroy();
		Singleton<MissionManager>.Inst.Destroy();
		Singleton<ItemManager>.Inst.Destroy();
		Singleton<ConditionTimer>.Inst.Destroy();
		Singleton<EventTimer>.Inst.Destroy();
		Lorrotix.DB.DataBaseManager.Inst.Destroy();
		Singleton<BroadCastManager>.Inst.Destroy();

		AppSound.Destroy();
		AppString.Destroy();
		AppTables.Destroy();

		isValid = false;
	}
}
