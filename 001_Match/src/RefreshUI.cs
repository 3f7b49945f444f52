using System;
using System.Collections.Generic;

//-- Desc : the refresh of the screens that show the user's state: a scene registers its refresh under a key while it is up
//          (Add on enter, Remove on exit) and every registered refresh runs when the state changes (Refresh)
public static class RefreshUI
{
	private static SortedDictionary<int, Action> actions = new SortedDictionary<int, Action>();

	//-- the refresh of key; a second Add of the same key replaces the first
	public static void Add(Action action, int key)
	{
		if (null == action)
			return;

		actions[key] = action;
	}

	public static void Remove(int key)
	{
		actions.Remove(key);
	}

	//-- runs every registered refresh, by key
	public static void Refresh()
	{
		foreach (Action action in new List<Action>(actions.Values))
			action();
	}
}
