using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : the club's season mode: the season teams and schedule, the per-level results, the game counts,
	//          the create / load / progress states and the reward of the last game
	public class Season
	{
		//-- the season's results per level (the award list of the play info)
		public class LevelManager
		{
			public class Result
			{
				public byte	resultType;
				public int	teamTID;				//!< team of the result
				public int	playerCardTID;			//!< player of the result
			}

			public List<Result> results { get; private set; }

			public LevelManager()
			{
				results = new List<Result>();
			}

			public void Add(byte resultType, int teamTID, int playerCardTID)
			{
				results.Add(new Result { resultType = resultType, teamTID = teamTID, playerCardTID = playerCardTID });
			}

			public void Clear()
			{
				results.Clear();
			}
		}

		public LeagueSeason.TeamManager		teamMgr			{ get; private set; }
		public LeagueSeason.ScheduleManager	scheduleMgr		{ get; private set; }
		public LevelManager					levelMgr		{ get; private set; }
		public Match.GameReward				gameReward		{ get; private set; }

		public SeasonCreateState			createState		{ get; private set; }
		public SeasonLoadState				loadState		{ get; private set; }
		public LeagueSeason.ProgressState	seasonState		{ get; private set; }

		public int maxGameCount			{ get; private set; }
		public int progressGameCount	{ get; private set; }

		public bool isCreate { get { return createState != SeasonCreateState.NotCreate; } }

		//-- the user's season team is the club's team
		public int userTeamTID { get { return Singleton<MyClubManager>.Inst.teamTID; } }
		public LeagueSeason.Team userTeam { get { return teamMgr.FindTeam(userTeamTID); } }

		public void Initialize()
		{
			teamMgr			= new LeagueSeason.TeamManager();
			scheduleMgr		= NewScheduleManager();
			levelMgr		= new LevelManager();
			gameReward		= new Match.GameReward();
			createState		= SeasonCreateState.NotCreate;
			loadState		= SeasonLoadState.PlayInfo;
			seasonState		= LeagueSeason.ProgressState.None;
		}

		//-- the season ended or was destroyed: everything is cleared
		public void CleanUp()
		{
			teamMgr.Clear();
			scheduleMgr			= NewScheduleManager();
			levelMgr.Clear();
			gameReward			= new Match.GameReward();
			loadState			= SeasonLoadState.PlayInfo;
			seasonState			= LeagueSeason.ProgressState.None;
			maxGameCount		= 0;
			progressGameCount	= 0;
		}

		//-- the season's schedule: its matches are the club's season matches (the match's mode and sub mode)
		LeagueSeason.ScheduleManager NewScheduleManager()
		{
			LeagueSeason.ScheduleManager mgr = new LeagueSeason.ScheduleManager(teamMgr, Match.GameMode.MyClub);
			mgr.matchDataMgr.ApplyGameMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season);
			return mgr;
		}

		public void SetGameCount(int maxGameCount, int progressGameCount)
		{
			this.maxGameCount		= maxGameCount;
			this.progressGameCount	= progressGameCount;
		}

		public void OnCreateState(SeasonCreateState state)			{ createState = state; }
		public void OnLoadState(SeasonLoadState state)				{ loadState = state; }
		public void OnSeasonState(LeagueSeason.ProgressState state)	{ seasonState = state; }

		public void OnMatchState(LeagueSeason.MatchState state)
		{
			scheduleMgr.OnMatchState(state);

			// the user's players' records of the pennant-race match just played are added up in the local database
			if (LeagueSeason.MatchState.Finish == state && scheduleMgr.isPennantRace)
				Singleton<GlobalDataBase>.Inst.OnExec_UPDATE_MYCLUB_SEASON_RECORD(0);
		}

		//-- the play type as the season's in-game notice sends it (same form as the league's)
		public static byte ConvertPlayTypeToByte(Match.PlayType playType)
		{
			return LeagueManager.ConvertPlayTypeToByte(playType);
		}
	}
}
