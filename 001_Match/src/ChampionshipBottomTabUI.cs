using UnityEngine.UI;
using UnityEngine;

public class ChampionshipBottomTabUI : MonoBehaviour
{	
	void Start()
    {
		
	}
	
	void Update()
    {
		
	}

	//-- the tabs of the championship screen: the custom rooms and the official championship (ChampionshipScene.Type)
	public void OnClickCustom()		{ Move(ChampionshipScene.Type.Lobby); }
	public void OnClickOfficial()	{ Move(ChampionshipScene.Type.OfficialLobby); }

	static void Move(ChampionshipScene.Type type)
	{
		if (null != AppScene.scene)
			AppScene.scene.OnMove((int)type, 0);
	}
}
