using UnityEngine;

//-- Desc : the effect of a card being opened (on the card pack prefabs); while one plays, isActive holds and the back key is
//          not taken (g_AppManager)
public class CardOpenFX : MonoBehaviour
{
	private static int activeCount = 0;

	public static bool isActive { get { return 0 < activeCount; } }

	private void OnEnable()
	{
		++activeCount;
	}

	private void OnDisable()
	{
		if (0 < activeCount)
			--activeCount;
	}
}
