// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of GPSDK, the SDK's log, its banners and the signed-in user.
// The platform holds two banners for the game here; showing one writes it to the log.

namespace Lorrotix.Platform
{
	public static class GPSDK
	{
		static GPUser user = new GPUser(string.Empty);

		//-- the SDK's own log: standard output here (the engine's Debug, not the game's silent one)
		public static void PushLog(string log)
		{
			UnityEngine.Debug.Log("[GPSDK] " + log);
		}

		//-- the banners the platform holds for the game, by name
		public static string[] getBannerList()
		{
			return new string[] { "Banner_01", "Banner_02" };
		}

		//-- a platform banner by name: the log tells it is shown
		public static void ShowBanner(string name)
		{
			PushLog("ShowBanner : " + name);
		}

		//-- the user signed in through FieldSDK.Login; a user with an empty platformUID while no one is
		public static GPUser getUser()
		{
			return user;
		}

		internal static void SetUser(GPUser signedIn)
		{
			user = signedIn ?? new GPUser(string.Empty);
		}
	}
}
