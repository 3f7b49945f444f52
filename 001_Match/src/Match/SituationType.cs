namespace Match
{
	//-- Desc : the defender animator's SituationType parameter (situation the pitcher/catcher act in); 0 = none
	public enum SituationType
	{
		None = 0,		//!< no situation: the plain wait motions
	}
}
