/*
 * Result-screen UI. Clicking start-new-league forwards to onStartNewLeague, which the owning
 * sub-scene assigns on Enter.
 */
using UnityEngine;

using Communication.ReceivePacket;
using League;

public class LeagueResultSceneUI : UIBase
{
	#region Porperty

	public System.Action onStartNewLeague { get; set; }

	#endregion

	LeagueManager leagueMgr => LeagueManager.Inst;

	LeagueSeason.ScheduleManager scheduleMgr => leagueMgr.scheduleMgr;

	#region UIBase casecade

	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}
	#endregion

	#region UI Params Function

	public void Apply()
	{
	}
	#endregion

	#region OnClick Function
	//새로운 리그시작
	public void OnClickStartNewLeague()
	{
		// If no owner has assigned the callback, the click does nothing.
		if(onStartNewLeague != null)
		{
			onStartNewLeague();
		}
	}

	public void OnClickNext()
	{
	}
	#endregion
}
