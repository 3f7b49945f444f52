/*
 * Action codes by the names the session code compares a recorded action's type with.
 * SET_SCREEN is the code UHDataManager.SetScreenInfo records a screen with (ACTION_SYSTEM + 1,
 * 0x1101), so UHScreenManager can tell whether the last action was this screen already.
 */
namespace RaldaVo
{
	public static class JalvavanSessionManager
	{
		public static class GActionType
		{
			public const int SESSION_START = (int)ActionType.ACTION_SCREEN_SESSION_START;
			public const int SESSION_END = (int)ActionType.ACTION_SCREEN_SESSION_QUIT;
			public const int SET_SCREEN = (int)ActionType.ACTION_SYSTEM + 1;
		}
	}
}
