// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of GPSDK, the SDK's log, its banners and the signed-in user.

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

		//-- a platform banner by name: nothing is shown here
		public static void ShowBanner(string name)
		{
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
