namespace Match
{
	//-- Desc : the defender animator's nPitcherThrowType parameter: the pitcher's delivery. Player.GetPitchHandPos takes 1 as the
	//          set position, and the set position is used with runners on base (PlayerAnimation.ResetDefence)
	public enum PitcherThrowType
	{
		None = 0,		//!< not set
		Elastic = 1,		//!< from the set position (runners on base)
		Continued = 2,		//!< full wind-up (bases empty)
	}
}
