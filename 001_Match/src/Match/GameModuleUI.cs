namespace Match
{
	//-- Desc : holds the UI of the current play module; the scene gives the UI of a module type through onGetModuleUI
	public class GameModuleUI
	{
		private ModuleUI moduleUI;

		public dgOnGetModuleUI onGetModuleUI { get; set; }
		public PlayModuleType moduleType { get; private set; }

		public void Change(PlayModuleType type, bool force, GameStateType state)
		{
			if (!force && moduleUI != null && type == moduleType) return;
			PlayModuleType prev = moduleType;
			if (moduleUI != null) moduleUI.Destroy();

			moduleUI = (onGetModuleUI == null) ? null : onGetModuleUI(type);
			moduleType = type;
			if (moduleUI != null)
			{
				moduleUI.Initialize();
				moduleUI.OnModuleChanged(prev);
			}
		}

		public void Enter(GameStateType state) { if (moduleUI != null) moduleUI.OnEnter(state); }
		public void Update(GameStateType state) { if (moduleUI != null) moduleUI.OnUpdate(state); }
		public void Exit(GameStateType state) { if (moduleUI != null) moduleUI.OnExit(state); }
	}
}
