using System.Collections.Generic;
using UnityEngine;

//-- Desc : keeps a pool of the notification icons (the marks on buttons with something new), kept with the UI root; a button
//          attached with its notification types shows an icon while GameNotiManager holds one of them
public class GameNotiIconUIManager : Singleton<GameNotiIconUIManager>
{
	const int poolSize = 8;

	private GameObject goPoolRoot = null;
	private GameObject prefab = null;
	private List<GameObject> pool = new List<GameObject>();
	private Dictionary<GameObject, GameNotiType[]> targets = new Dictionary<GameObject, GameNotiType[]>();

	public void MakePool()
	{
		if (null != goPoolRoot)
			return;

		goPoolRoot = new GameObject("GameNotiIconPool");
		goPoolRoot.SetActive(false);
		Object.DontDestroyOnLoad(goPoolRoot);

		prefab = new UIResc("In_Common", "GameNotiIconUI").GetObject();
		if (null == prefab)
			return;

		for (int i = 0; i < poolSize; ++i)
			MakeIcon();
	}

	public void Destroy()
	{
		pool.Clear();
		targets.Clear();

		if (null != goPoolRoot)
		{
			Object.Destroy(goPoolRoot);
			goPoolRoot = null;
		}
	}

	//-- target shows an icon while the user has a notification of one of types; kept until target is destroyed
	public void Attach(GameObject target, params GameNotiType[] types)
	{
		if (null == target)
			return;

		targets[target] = types;
		Refresh();
	}

	//-- puts the icons on the targets that have a notification and takes them off the others (a notification changed)
	public void Refresh()
	{
		if (null == goPoolRoot)
			return;

		// an icon goes with the screen it was on
		pool.RemoveAll(icon => null == icon);

		foreach (GameObject target in new List<GameObject>(targets.Keys))
		{
			if (null == target)
			{
				targets.Remove(target);
				continue;
			}

			bool isOn = System.Array.Exists(targets[target], Singleton<GameNotiManager>.Inst.IsOn);
			GameObject icon = pool.Find(i => i.transform.parent == target.transform);

			if (isOn && null == icon)
				GameObjectUtil.AttachObject(target, pool.Find(i => i.transform.parent == goPoolRoot.transform) ?? MakeIcon());
			else if (false == isOn && null != icon)
				GameObjectUtil.AttachObject(goPoolRoot, icon);
		}
	}

	private GameObject MakeIcon()
	{
		GameObject icon = Object.Instantiate(prefab) as GameObject;
		GameObjectUtil.AttachObject(goPoolRoot, icon);
		pool.Add(icon);
		return icon;
	}
}
