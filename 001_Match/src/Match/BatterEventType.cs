namespace Match
{
	//-- Desc : the offence animator's nEventType parameter (batter/runner event motion); 0 = none
	public enum BatterEventType
	{
		None = 0,		//!< no event
	}
}
