//-- Desc : which trigger set PlayerAnimationParameter.SetTrigger resets
public static class Parameter
{
	public const int Type_Defence = 0;	//!< defender triggers
	public const int Type_Offence = 1;	//!< batter/runner triggers
}
