namespace Match
{
	//-- Desc : all the data of one match built before it starts (mode, settings, teams) and what it leaves (result)
	public class DataManager
	{
		public GameMode gameMode { get; private set; }
		public GameSubMode gameSubMode { get; private set; }
		public PlayModuleType moduleType { get; private set; }

		public SetInfo setInfo { get; private set; }
		public TeamManager teamMgr { get; private set; }
		public GameResult gameResult { get; private set; }
		public GameLoader gameLoader { get; private set; }		//!< state of the match as the server keeps it (a new match starts from a fresh one)
		public GameMission gameMission { get; private set; }

		public int awayTeamTID { get { return teamMgr.awayTeamTID; } }
		public int homeTeamTID { get { return teamMgr.homeTeamTID; } }

		//-- Desc : without a play module the match is only simulated
		public bool isQuickPlay { get { return moduleType == PlayModuleType.None; } }

		//-- Desc : how the user takes part: the server's choice for a match that goes on, else from the play module
		public PlayType playType
		{
			get
			{
				if (gameLoader != null) return gameLoader.playType;
				switch (moduleType)
				{
					case PlayModuleType.None: return PlayType.Quick;
					case PlayModuleType.SingleView:
					case PlayModuleType.NetView: return PlayType.View;
					case PlayModuleType.SingleHighlight:
					case PlayModuleType.NetHighlight: return PlayType.Highlight;
				}
				return PlayType.Play;
			}
		}

		public DataManager(GameMode mode, GameSubMode subMode = GameSubMode.None)
		{
			gameMode = mode;
			gameSubMode = subMode;
			moduleType = PlayModuleType.SingleView;		//!< watched (AI against AI) until the mode sets how the user plays
			Initialize();
		}

		public bool Initialize()
		{
			setInfo = new SetInfo();
			teamMgr = new TeamManager();
			gameResult = new GameResult();
			gameLoader = new GameLoader();
			gameMission = new GameMission();
			return true;
		}

		//-- Desc : drops the data of the last match; the next one is built into fresh data
		public void Destroy()
		{
			Initialize();
		}

		public void ApplyGameMode(GameMode mode, GameSubMode subMode)
		{
			gameMode = mode;
			gameSubMode = subMode;
		}

		public void SetModuleType(PlayModuleType type)
		{
			moduleType = type;
		}

		public void ApplyGameLoader(GameLoader loader)
		{
			gameLoader = loader;
		}

		//-- Desc : checks the in-game missions against the state of the match
		public void UpdateInGameMission(GameManager gm)
		{
			if (gameMission != null)
				gameMission.Update(gm);
		}
	}
}
