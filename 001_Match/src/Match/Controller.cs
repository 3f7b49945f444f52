namespace Match
{
	//-- Desc : one input controller of the match (GameController holds them)
	public class Controller
	{
	}
}
