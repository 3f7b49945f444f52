using UnityEngine;
using MyClub;

/// <summary>
/// class   : MyClubLoadScene
/// summary : 클럽 정보, 그 다음 시즌 정보를 받는다 (MyClubManager.loadState : MyClubInfo -> SeasonInfo -> Complete,
///           시즌은 SeasonLoadState 순서 : PlayInfo -> BaseInfo -> TeamInfo -> Record -> Schedule -> Complete)
/// </summary>
public class MyClubLoadScene : MyClubSubScene
{
	public MyClubLoadScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	Season season { get { return myClubMgr.season; } }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		if (LoadState.SeasonInfo == myClubMgr.loadState && SeasonLoadState.Complete == season.loadState)
			season.OnLoadState(SeasonLoadState.PlayInfo);

		OnLoad();
	}

	public override bool Back()
	{
		return true;
	}

	/// <summary>
	/// 다음 정보 요청 (각 응답이 상태를 넘긴 뒤 다시 부른다)
	/// </summary>
	public void OnLoad()
	{
		switch (myClubMgr.loadState)
		{
			case LoadState.MyClubInfo:	Net.GProtocol.OnSend_R_MYCLUB_INFO(); return;
			case LoadState.Complete:	scene.OnLoadComplete(); return;
		}

		switch (season.loadState)
		{
			case SeasonLoadState.PlayInfo:	Net.GProtocol.OnSend_R_SEASON_PLAY_INFO(); break;
			case SeasonLoadState.BaseInfo:
				if (season.isCreate)
					Net.GProtocol.OnSend_R_SEASON_INFO();
				else
					OnComplete();
				break;
			case SeasonLoadState.TeamInfo:	Net.GProtocol.OnSend_R_SEASON_INFO_TEAM(); break;
			case SeasonLoadState.Record:	Net.GProtocol.OnSend_R_SEASON_INFO_RECORD(); break;
			case SeasonLoadState.Schedule:
				// 시즌 일정 (LeagueSeason 엔진) 의 현재 라운드, 그 다음 지난 라운드의 결과
				if (season.scheduleMgr.isPennantRace && season.scheduleMgr.ApplyNextRound())
				{
					season.OnLoadState(SeasonLoadState.MatchInfo);
					Net.GProtocol.OnSend_R_SEASON_INFO_ROUND();
				}
				else
					OnComplete();
				break;
			case SeasonLoadState.MatchInfo:
			case SeasonLoadState.Ending:
				OnComplete();
				break;
			default:
				Debug.LogErrorFormat("[MyClub] season load failed : {0}", season.loadState);
				scene.ChangeSubScene(MyClubScene.Type.Home, true);
				break;
		}
	}

	void OnComplete()
	{
		if (SeasonLoadState.Ending != season.loadState)
			season.OnLoadState(SeasonLoadState.Complete);
		myClubMgr.SetLoadState(LoadState.Complete);
		scene.OnLoadComplete();
	}
}
