/*
 * Holds the league mode's shared state: the league settings, the team manager, the schedule
 * manager built on that team manager, and the create, load and progress states that other code
 * sets through the On methods. CleanUp empties the settings and teams and replaces the schedule
 * manager, and the two static helpers convert play types to and from the server's byte.
 */
using System;

/// <summary>
/// 리그 모드 매니저 : 리그 설정, 참가 팀, 시즌 일정과 생성/로드/진행 상태.
/// </summary>
public class LeagueManager : Singleton<LeagueManager>
{
	public LeagueManager()
	{
		leagueInfo = new League.SetInfo(League.LeagueType.Normal, 0, 0);
		// The team manager is built first because the schedule manager takes it.
		teamMgr = new LeagueSeason.TeamManager();
		scheduleMgr = new LeagueSeason.ScheduleManager(teamMgr, Match.GameMode.League);
		createState = League.CreateState.NotCreate;
		loadState = League.LoadState.BaseInfo;
		leagueState = LeagueSeason.ProgressState.None;
	}

	public League.SetInfo leagueInfo { get; private set; }					//!< 리그 종류, 레벨, 유저 팀.
	public LeagueSeason.TeamManager teamMgr { get; private set; }
	public LeagueSeason.ScheduleManager scheduleMgr { get; private set; }

	public League.CreateState createState { get; private set; }
	public League.LoadState loadState { get; private set; }
	public LeagueSeason.ProgressState leagueState { get; private set; }
	public bool isLoadComplete { get; private set; }

	public bool isCreate { get { return League.CreateState.NotCreate != createState; } }
	public int userTeamTID { get { return leagueInfo.leagueTeamTID; } }
	public Roster userRoster
	{
		get
		{
			LeagueSeason.Team team = teamMgr.GetUserTeam();
			return (null != team) ? team.teamRoster : null;
		}
	}

	public void OnCreateState(League.CreateState state)
	{
		createState = state;
	}

	public void OnLoadState(League.LoadState state)
	{
		loadState = state;
	}

	public void SetLoadComplete(bool value)
	{
		isLoadComplete = value;
	}

	public void OnState(LeagueSeason.ProgressState state)
	{
		leagueState = state;
	}

	public void OnMatchState(LeagueSeason.MatchState state)
	{
		scheduleMgr.OnMatchState(state);
	}

	//!< 리그 종료/삭제 : 모든 정보를 비운다.
	public void CleanUp()
	{
		leagueInfo.Clear();
		teamMgr.Clear();
		// A new schedule manager is made on the same, now cleared, team manager, so scheduleMgr
		// refers to a different object after CleanUp.
		scheduleMgr = new LeagueSeason.ScheduleManager(teamMgr, Match.GameMode.League);
		loadState = League.LoadState.BaseInfo;
		leagueState = LeagueSeason.ProgressState.None;
		isLoadComplete = false;
	}

	//!< 서버의 플레이 방식 byte -> Match.PlayType. (정의되지 않은 값은 None)
	public static Match.PlayType ConvertByteToPlayType(int value)
	{
		return Enum.IsDefined(typeof(Match.PlayType), value) ? (Match.PlayType)value : Match.PlayType.None;
	}

	public static byte ConvertPlayTypeToByte(Match.PlayType playType)
	{
		// None is sent as 255 (byte.MaxValue); every other type as its numeric value.
		return (Match.PlayType.None == playType) ? byte.MaxValue : (byte)playType;
	}
}
