namespace Match
{
	//-- Desc : the defender animator's CatcherCatchDetailType parameter (after-catch motion, e.g. 100+ the strike-out throw of E_CATCHER_SO_THROW_TYPE); 0 = none
	public enum CatcherCatchDetailType
	{
		None = 0,		//!< no detail
	}
}
