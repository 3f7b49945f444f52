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
}
