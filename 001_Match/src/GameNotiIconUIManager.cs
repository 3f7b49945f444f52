using System.Collections.Generic;
using UnityEngine;

//-- Desc : keeps a pool of the notification icons (the marks on buttons with something new), kept with the UI root
public class GameNotiIconUIManager : Singleton<GameNotiIconUIManager>
{
	const int poolSize = 8;

	private GameObject goPoolRoot = null;
	private List<GameObject> pool = new List<GameObject>();

	public void MakePool()
	{
		if (null != goPoolRoot)
			return;

		goPoolRoot = new GameObject("GameNotiIconPool");
		goPoolRoot.SetActive(false);
		Object.DontDestroyOnLoad(goPoolRoot);

		GameObject prefab = new UIResc("In_Common", "GameNotiIconUI").GetObject();
		if (null == prefab)
			return;

		for (int i = 0; i < poolSize; ++i)
		{
			GameObject icon = Object.Instantiate(prefab) as GameObject;
			GameObjectUtil.AttachObject(goPoolRoot, icon);
			pool.Add(icon);
		}
	}

	public void Destroy()
	{
		pool.Clear();

		if (null != goPoolRoot)
		{
			Object.Destroy(goPoolRoot);
			goPoolRoot = null;
		}
	}
}
