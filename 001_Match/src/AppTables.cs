/*
 * Registers every game table group with the shared TableManager and starts it; Destroy followed by
 * Initialize reloads the tables.
 */
using UnityEngine;

public static class AppTables
{
	public static bool isValid { get { return Singleton<TableManager>.Inst.isValid; } }

	public static bool Initialize()
	{
		// While the manager is valid, a call registers nothing and returns false.
		if (isValid == true)
			return false;

		TableRegister.OnMatchTBLs();
		TableRegister.OnContentsMatchTBLs();
		TableRegister.OnGameModeCommonTBLs();
		TableRegister.OnCommonTBLs();
		TableRegister.OnAccountTBLs();
		TableRegister.OnQuickMatchTBLs();
		TableRegister.OnMyClubTBLs();
		TableRegister.OnLeagueTBLs();
		TableRegister.OnMissionTBLs();
		TableRegister.OnEventModeTBLs();
		TableRegister.OnChallengeTBLs();

		Singleton<TableManager>.Inst.Initialize();

		return true;
	}

	public static void Destroy()
	{
		Singleton<TableManager>.Inst.Destroy();
	}
}
