// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of its constants, the platforms a user can sign in with.
namespace Lorrotix.Platform
{
	public static class GPConstants
	{
		//-- the platforms the login screen offers (None is the one it has no sign-in for yet)
		public enum EPlatformType
		{
			EPlatformTypeNone		= 0,
			EPlatformTypeGuest		= 1,
			EPlatformTypeGooglePlus	= 2,
			EPlatformTypeFacebook	= 3,
		}

		//-- FieldSDK.Login's first argument, besides a platform: the numbers its callers pass
		internal const int LOGIN_GUEST		= 1000;		// the login screen's guest button: signs in as the device's guest, made once
		internal const int LOGIN_LAST_USER	= 10000;	// the login sequence's own call: signs in again as the user of this device, asking nothing
	}
}
