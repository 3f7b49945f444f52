namespace Match
{
	//-- Desc : the defender animator's CatcherCatchType parameter (the catcher's catch motion); 0 = none
	public enum CatcherCatchType
	{
		None = 0,		//!< no catch motion chosen
	}
}
