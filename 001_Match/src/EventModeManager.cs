/*
 * Singleton whose Initialize creates a championship manager and initializes it before exposing it
 * as champMgr.
 */
using Championship;

public class EventModeManager : Singleton<EventModeManager>
{
	public EventModeManager() { }

	public ChampionshipManager champMgr { get; private set; }

	public void Initialize()
	{
		champMgr = new ChampionshipManager();
		champMgr.Initialize();
	}
}
