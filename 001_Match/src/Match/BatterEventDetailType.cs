namespace Match
{
	//-- Desc : the offence animator's nEventDetailType parameter (detail of the event motion); 0 = none
	public enum BatterEventDetailType
	{
		None = 0,		//!< no detail
	}
}
