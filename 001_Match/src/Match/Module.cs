namespace Match
{
	//-- Desc : the logic of one play module (single play, view, highlight, net play ...);
	//          GameModule runs the current one through the game states
	public abstract class Module
	{
		public static GameManager gameMgr { get; set; }		//!< the game the modules run

		public virtual bool Initialize(GameManager gm)
		{
			gameMgr = gm;
			return true;
		}

		public virtual void Destroy() { }

		public abstract PlayModuleType GetModuleType();

		//-- Desc : Time.timeScale while in the state
		protected virtual float CalcTimeScale(GameStateType state) { return 1f; }

		public virtual void OnEnter(GameStateType state) { }
		public virtual void OnUpdate(GameStateType state) { }
		public virtual void OnExit(GameStateType state) { }
	}
}
