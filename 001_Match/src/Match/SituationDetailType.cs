namespace Match
{
	//-- Desc : the defender animator's SituationDetailType parameter (detail of SituationType); 0 = none
	public enum SituationDetailType
	{
		None = 0,		//!< no detail
	}
}
