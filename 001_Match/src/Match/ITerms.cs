namespace Match
{
	//-- Desc : the terms (clear conditions) of a mission; InGameMission.Terms is one
	public interface ITerms
	{
	}
}
