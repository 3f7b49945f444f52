namespace Match
{
	//-- Desc : the UI of a play module (dgOnGetModuleUI gives the one of a PlayModuleType); GameModuleUI runs it
	public abstract class ModuleUI
	{
		public abstract PlayModuleType GetModuleType();
		public abstract bool Initialize();
		public abstract void Destroy();
		public abstract void OnEnter(GameStateType state);
		public abstract void OnUpdate(GameStateType state);
		public abstract void OnExit(GameStateType state);
		public abstract void OnModuleChanged(PlayModuleType module);		//!< module : the module before the change
	}
}
