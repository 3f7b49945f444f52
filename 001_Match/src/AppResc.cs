using UnityEngine;

//-- Desc : prefabs the whole app shares (player cards ...), loaded once from the common UI resources on first use
public static class AppResc
{
	private static PlayerCard_Normal mPlayerCardSmall;
	private static PlayerCard_Large mPlayerCardLarge;

	//-- the small player card (lineups, the batter's admission)
	public static PlayerCard_Normal playerCard_Small
	{
		get
		{
			if (null == mPlayerCardSmall)
				mPlayerCardSmall = Load<PlayerCard_Normal>("PlayerCard_Normal");
			return mPlayerCardSmall;
		}
	}

	//-- the large player card (card pack opening)
	public static PlayerCard_Large playerCard_Large
	{
		get
		{
			if (null == mPlayerCardLarge)
				mPlayerCardLarge = Load<PlayerCard_Large>("PlayerCard_Large");
			return mPlayerCardLarge;
		}
	}

	private static T Load<T>(string name) where T : Component
	{
		GameObject prefab = Singleton<AssetManager>.Inst.LoadAssetRes<GameObject>(RESOURCE_TYPE.UI, "Common", "PlayerCard", name);
		if (null == prefab)
		{
			Debug.LogErrorFormat("[AppResc] prefab load failed! {0}", name);
			return null;
		}

		return prefab.GetComponent<T>();
	}
}
