namespace Match
{
	//-- Desc : positions of the arguments of the "OnGameEnd" delegate (GameInterface.OnGameEnd(mode, subMode, module))
	public enum EGameEndArg
	{
		kGameMode = 0,		//!< GameMode
		kSubGameMode,		//!< GameSubMode
		kPlayModule,		//!< PlayModuleType
	}
}
