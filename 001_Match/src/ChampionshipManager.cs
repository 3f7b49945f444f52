using Championship;

//-- Desc : the championship modes: the custom rooms users open and the official championship
public class ChampionshipManager : Singleton<ChampionshipManager>
{
	public ChampionshipManager()
	{
		customMode		= new CustomMode();
		officialMode	= new OfficialMode();
	}

	public CustomMode	customMode		{ get; private set; }	//!< 커스텀 대회
	public OfficialMode	officialMode	{ get; private set; }	//!< 공식 대회
	public bool			isInitialized	{ get; private set; }

	//-- the modes' lists and match data; once only, so a joined room survives re-entering the scene
	public void Initialize()
	{
		if (isInitialized)
			return;

		customMode.Initialize();
		officialMode.Initialize();
		isInitialized = true;
	}
}
