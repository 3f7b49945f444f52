namespace Match
{
	//-- Desc : holds the play module of the match and switches it (e.g. play → highlight at the next inning)
	public class GameModule
	{
		private GameManager gameMgr;
		private Module module;
		private PlayModuleType nextInningModuleType = PlayModuleType.None;

		public PlayModuleType moduleType { get; private set; }
		public PlayModuleType nextModuleType { get; private set; }	//!< None : no change queued

		public GameModule(GameManager gm)
		{
			gameMgr = gm;
			moduleType = PlayModuleType.None;
			nextModuleType = PlayModuleType.None;

			// the pitcher's throw releases the ball and the bat meets it: the play goes on as the animations tell it
			gm.SetOnAnimatorEventFunction(AnimatorEventType.Throw, OnThrowRelease);
			gm.SetOnAnimatorEventFunction(AnimatorEventType.Hit, OnHitContact);
		}

		private void OnThrowRelease(Player pitcher)
		{
			if (gameMgr.GetGameState() == GameStateType.ThrowStart)
				gameMgr.SetGameState(GameStateType.Throw);
		}

		//-- Desc : the pitch becomes the batted ball, the runners take their way for the kind of ball
		private void OnHitContact(Player batter)
		{
			if (gameMgr.GetGameState() != GameStateType.Throw)
				return;
			gameMgr.ballMgr.OnHit(gameMgr.gameInfo.hitPos);
			gameMgr.runnerAIMgr.OnHitRunnerState(gameMgr.gameInfo.isFoul, gameMgr.defenseCoreMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnHit));
			gameMgr.SetGameState(GameStateType.Hit);
		}

		//-- Desc : force changes the module now (one taken over in the middle of a state goes on in it); otherwise the change
		//          waits for the turn's end (OnChange), as GameInterface.OnCancelModuleChange drops it by queueing the current one
		public void Change(PlayModuleType type, bool force, GameStateType state)
		{
			if (module != null && (!force || type == moduleType)) { nextModuleType = type; return; }
			Set(type);
			if (state != GameStateType.None)
				Enter(state);
		}

		private void Set(PlayModuleType type)
		{
			if (module != null) module.Destroy();

			module = Create(type);
			if (module != null) module.Initialize(gameMgr);
			moduleType = type;
			nextModuleType = type;
			nextInningModuleType = PlayModuleType.None;
		}

		public void SetNextModule(PlayModuleType type) { nextModuleType = type; }
		public void SetNextInningModule(PlayModuleType type) { nextInningModuleType = type; }

		//-- Desc : the module queued for the next inning becomes the next module
		public void OnChangeInning()
		{
			if (nextInningModuleType != PlayModuleType.None)
				nextModuleType = nextInningModuleType;
		}

		//-- Desc : at the end of a turn the queued module takes over
		public void OnChange()
		{
			if (nextModuleType != PlayModuleType.None && nextModuleType != moduleType)
				Set(nextModuleType);
		}

		public void Enter(GameStateType state) { if (module != null) module.OnEnter(state); }
		public void Update(GameStateType state) { if (module != null) module.OnUpdate(state); }
		public void Exit(GameStateType state) { if (module != null) module.OnExit(state); }

		private static Module Create(PlayModuleType type)
		{
			switch (type)
			{
				case PlayModuleType.SinglePlay: return new SinglePlayModule();
				case PlayModuleType.SingleView: return new SingleViewModule();
				case PlayModuleType.SingleHighlight: return new SingleHighlightModule();
				case PlayModuleType.NetPlay: return new NetPlayModule();
				case PlayModuleType.NetView: return new NetViewModule();
				case PlayModuleType.NetHighlight: return new NetHighlightModule();
				case PlayModuleType.SingleDailyHomerunRace:
				case PlayModuleType.SingleWeeklyHomerunRace: return new SingleDailyHomerunraceModule();
				case PlayModuleType.SingleDailyExInning:
				case PlayModuleType.SingleWeeklyExInning: return new SingleDailyExInningModule();
				case PlayModuleType.SingleTutorial: return new SingleTutorialModule();
			}
			return null;
		}
	}
}
