namespace Match
{
	//-- Desc : penalty of a user who left a match (E_BM_USER_OUT); mode_3 is the penalty GameInterface.isPanelty names (2)
	public enum panelty_type : byte
	{
		mode_1,
		mode_2,
		mode_3,
	}
}
