// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of the signed-in user that GPSDK.getUser returns.
namespace Lorrotix.Platform
{
	public class GPUser
	{
		//-- the user's id on the platform, which the game server knows the account by (empty while no one is signed in)
		public string platformUID { get; private set; }

		internal GPUser(string uid)
		{
			platformUID = uid ?? string.Empty;
		}
	}
}
