using UnityEngine;
using Unit;

namespace Items
{
	//-- Desc : helpers for showing items
	public static class Utility
	{
		//-- an item icon made from the prefab under root
		public static UnitIconUI CreateItemIcon(GameObject prefab, GameObject root)
		{
			if (null == prefab || null == root)
				return null;

			GameObject go = Object.Instantiate(prefab) as GameObject;
			if (null == go)
				return null;

			if (false == GameObjectUtil.AttachObject_UGUI(root, go))
				GameObjectUtil.AttachObject(root, go);

			UnitIconUI icon = go.GetComponent<UnitIconUI>();
			if (null == icon)
				icon = go.AddComponent<UnitIconUI>();

			icon.Init();
			return icon;
		}

		//-- the count of an item as its name shows it (x1,234)
		public static string GetItemCountByEffectType(int itemTID, long itemCount)
		{
			return string.Format("x{0}", Manage.Utility.GetNumberString(itemCount));
		}
	}
}
