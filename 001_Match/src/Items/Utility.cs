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

		//-- the one reward of a reply that names each kind apart: the item when there is one, else the first money given
		//   (cash, gold, then coins as mileage); an empty unit when nothing is given
		public static ItemUnitEx GetReward(long coin, long gold, long cash, int itemTID, int itemCount)
		{
			if (0 < itemTID && 0 < itemCount)
				return new ItemUnitEx(itemTID, itemCount);
			if (0 < cash)
				return new ItemUnitEx(ItemTBL.cashTID, cash);
			if (0 < gold)
				return new ItemUnitEx(ItemTBL.goldTID, gold);
			if (0 < coin)
				return new ItemUnitEx(ItemTBL.mileageTID, coin);

			return new ItemUnitEx();
		}

		//-- the count of an item as its name shows it (x1,234)
		public static string GetItemCountByEffectType(int itemTID, long itemCount)
		{
			return string.Format("x{0}", Manage.Utility.GetNumberString(itemCount));
		}
	}
}
