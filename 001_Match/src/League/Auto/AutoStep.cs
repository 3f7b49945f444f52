namespace League.Auto
{
	//-- Desc : base of the league auto play steps: the auto player, the league and its scene; each step overrides what it does
	public abstract class AutoStep : IState
	{
		protected AutoPlayer auto							{ get { return Singleton<AutoPlayer>.Inst; } }
		protected LeagueManager leagueMgr					{ get { return Singleton<LeagueManager>.Inst; } }
		protected LeagueSeason.ScheduleManager scheduleMgr	{ get { return leagueMgr.scheduleMgr; } }
		protected LeagueScene scene							{ get { return AppScene.scene as LeagueScene; } }

		public virtual void Enter()		{ }
		public virtual void Execute()	{ }
		public virtual void Exit()		{ }
	}
}
