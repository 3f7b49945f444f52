/*
 * Holds app-wide manager instances; they stay null until Initialize, and each call replaces them
 * with new objects.
 */
namespace DataCenter
{
	public static class Inst
	{
		public static ReplayManager		replayMgr;
		public static QuickMatchManagerX	quickMatchMgr;
		public static DashBoardManager		dashboardMgr;

		public static void Initialize()
		{
			replayMgr = new ReplayManager();
			quickMatchMgr = new QuickMatchManagerX();
			dashboardMgr = new DashBoardManager();
		}
	}
}
