namespace Match
{
	//-- Desc : the UI of a play module (dgOnGetModuleUI gives the one of a PlayModuleType)
	public class ModuleUI
	{
	}
}
