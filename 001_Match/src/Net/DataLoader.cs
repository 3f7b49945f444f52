using System.Collections.Generic;

namespace Match
{
	//-- Desc : the data of a match to load, as the protocol handlers (or a local mode) fill it: the settings and the
	//          two teams with their players; ApplyMatchData puts it on the match's DataManager
	public class DataLoader
	{
		public int gameNo;
		public int seasonNo;
		public BallCountRule gameRule = BallCountRule.Normal;
		public GameLevel gameLevel = GameLevel.Normal;
		public PlayStyle playStyle = PlayStyle.All;
		public int startInning = 1;
		public int endInning = 9;
		public int passInning;						//!< innings skipped before play starts
		public int stadiumTID;
		public int weatherTID;
		public int timeTID;
		public int temperature;
		public bool isWithDH;
		public bool isAllStar;
		public bool isTieBreaking;
		public bool isPlacementMatch;				//!< my club placement match

		public xTeamLoadData awayTeamData = new xTeamLoadData();
		public xTeamLoadData homeTeamData = new xTeamLoadData();
		public List<xTeamRecentRecord> awayRecord = new List<xTeamRecentRecord>();		//!< recent results of the away team
		public List<xTeamRecentRecord> homeRecord = new List<xTeamRecentRecord>();

		//!< player lists made from an already built team (MakeTeamLoadData) -> the players they came from
		private Dictionary<List<xPlayerData>, PlayerBase[]> madePlayers = new Dictionary<List<xPlayerData>, PlayerBase[]>();

		public DataLoader() { }

		//-- Desc : fills the load data of the given side from a team already built in the data manager;
		//          teamData is pointed at that side's data (whichever side's data the caller passed)
		public void MakeTeamLoadData(ref TeamInfo team, ref xTeamLoadData teamData, FieldType field)
		{
			if (field == FieldType.Away)
			{
				if (awayTeamData == null) awayTeamData = new xTeamLoadData();
				teamData = awayTeamData;
			}
			else
			{
				if (homeTeamData == null) homeTeamData = new xTeamLoadData();
				teamData = homeTeamData;
			}

			if (team == null)
				return;

			teamData.userID = team.userCode;
			if (team.userEmblemTID != 0) teamData.emblemTID = team.userEmblemTID;
			teamData.teamTID = team.teamTID;
			teamData.teamName = team.teamName;
			teamData.isUserTeam = team.myTeam;
			teamData.countryCode = team.countryCode;
			if (team.teamUniformTID != 0) teamData.teamUniformTID = team.teamUniformTID;
			if (team.awayUniformTID != 0) teamData.awayUniformTID = team.awayUniformTID;
			if (team.homeUniformTID != 0) teamData.homeUniformTID = team.homeUniformTID;
			teamData.starter = team.starter;

			List<xPlayerData> players = new List<xPlayerData>();
			if (team.players != null)
			{
				foreach (PlayerBase player in team.players)
				{
					if (player != null)
						players.Add(MakePlayerData(player));
				}
			}
			teamData.players = players;
			madePlayers[players] = team.players;
		}

		static xPlayerData MakePlayerData(PlayerBase player)
		{
			xPlayerData data = new xPlayerData();
			data.uniqueID = player.cardUID;
			data.cardTID = player.cardTID;
			data.batter_pos = (int)player.batterPosition;
			data.batter_idx = player.batterIndex;
			data.pitcher_pos = (int)player.pitcherPosition;
			data.pitcher_idx = player.pitcherIndex;
			data.useStamina = player.useStamina;
			data.fatigue = player.fatigue;
			data.condition = (int)player.conditionState;
			if (player.IsValidMyClubInfo)
				data.trainingCount = player.myClubInfo.training.count;

			for (int key = 0; key < (int)MyClub.PlayerStatus.Max; ++key)
			{
				if (!player.playerStatus.Contains(key))
					continue;
				int[] stats = player.playerStatus[key].detailStats;
				if (stats == null)
					continue;
				for (int i = 0; i < stats.Length; ++i)
					data.SetAddStat(key, i, stats[i]);
			}
			return data;
		}

		//-- Desc : puts the settings and both teams on the data manager; false when it cannot hold them or a team has no players
		public bool ApplyMatchData(DataManager dataMgr)
		{
			if (dataMgr == null)
				return false;
			if (dataMgr.setInfo == null || dataMgr.teamMgr == null)
				dataMgr.Initialize();			// a manager its last match left (Destroy) takes the new one

			SetInfo info = dataMgr.setInfo;
			info.gameNo = gameNo;
			info.seasonNo = seasonNo;
			info.gameRule = gameRule;
			info.gameLevel = gameLevel;
			info.playStyle = playStyle;
			info.startInning = startInning;
			info.endInning = endInning;
			info.passInning = passInning;
			info.stadiumTID = stadiumTID;
			info.weatherTID = weatherTID;
			info.timeTID = timeTID;
			info.temperature = temperature;
			info.isWithDH = isWithDH;
			info.isAllStar = isAllStar;
			info.isTieBreaking = isTieBreaking;
			info.isPlacementMatch = isPlacementMatch;

			bool away = ApplyTeam(dataMgr.teamMgr, awayTeamData, FieldType.Away);
			bool home = ApplyTeam(dataMgr.teamMgr, homeTeamData, FieldType.Home);
			return away && home;
		}

		bool ApplyTeam(TeamManager teamMgr, xTeamLoadData data, FieldType field)
		{
			if (data == null)
				return false;

			TeamInfo team = teamMgr.GetTeam(field);
			bool isNew = (team == null);
			if (isNew)
				team = new TeamInfo();

			team.fieldType = field;
			team.userCode = data.userID;
			team.userEmblemTID = data.emblemTID;
			team.teamTID = data.teamTID;
			team.teamName = data.teamName;
			team.myTeam = data.isUserTeam;
			team.countryCode = data.countryCode;
			team.starter = data.starter;
			team.teamUniformTID = data.teamUniformTID;

			int awayUniform = data.awayUniformTID;
			int homeUniform = data.homeUniformTID;
			if ((awayUniform == 0 || homeUniform == 0) && data.teamUniformTID != 0)
			{
				UniformListData uniform = UniformListTBL.GetData(data.teamUniformTID);
				if (uniform != null)
				{
					if (awayUniform == 0) awayUniform = uniform.awayTID;
					if (homeUniform == 0) homeUniform = uniform.homeTID;
				}
			}
			if (awayUniform != 0) team.awayUniformTID = awayUniform;
			if (homeUniform != 0) team.homeUniformTID = homeUniform;

			PlayerBase[] built;
			if (data.players == null)
			{
				if (team.players == null)
					return false;				// no players read and none built before
			}
			else if (madePlayers.TryGetValue(data.players, out built) && built != null)
			{
				team.players = built;			// the team's own players, as built
			}
			else
			{
				List<PlayerBase> players = new List<PlayerBase>();
				foreach (xPlayerData playerData in data.players)
				{
					if (playerData == null)
						continue;
					PlayerBase player = playerData.BuildPlayer();
					if (player == null)
						return false;
					players.Add(player);
				}
				team.players = players.ToArray();
			}

			if (isNew)
				teamMgr.gameTeams.Add(team);	// by side: two teams may share a user code (0 for the computer)
			return true;
		}
	}
}
