namespace Match
{
	//-- Desc : positions of the arguments of the "OnPlayerChange" delegate (GameInterface.OnPlayerChange(lstDatas))
	public enum EPlayerChangeArg
	{
		kChangeDataList = 0,	//!< List<ChangeData>
	}
}
