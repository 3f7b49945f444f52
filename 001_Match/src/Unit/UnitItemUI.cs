/*
 * Shows one item's icon, name, theme and description on a panel. Every Apply overload builds or
 * receives an ItemUnitEx and funnels into Apply(ItemUnitEx, NameType). That method draws the icon,
 * formats the name by NameType, clears the theme and copies the description. The icon is created
 * from a prefab on first use and then reused.
 */
namespace Unit
{
	using UnityEngine;
	using UnityEngine.UI;

	public class UnitItemUI : UIBase
	{
		// 명칭 타입.
		public enum NameType
		{
			NAME,                   // 이름.
			COUNT,                  // 수량.
			xCOUNT,                 // x수량
			NAMExCOUNT,             // 이름 X 수량
			NAMEXCOUNTITARICFORCED,	// 이름 기울임 x 수량
			MONEY,                  // 재화
			NAMELINEXCOUNT,         // 이름 Enter X 수량
		}

		[SerializeField]
		private GameObject prefabItemIcon;

		[SerializeField]
		private GameObject goIconRoot;

		[SerializeField]
		private Text txtName;

		[SerializeField]
		private Text txtTheme;

		[SerializeField]
		private Text txtDesc;

		private UnitIconUI unitIcon;  // 아이템 아이콘.

		/// <summary>
		/// Single item, name only, with count 1.
		/// </summary>
		public void Apply(int itemTID)
		{
			ItemUnitEx itemUnit = new ItemUnitEx(itemTID, 1);
			this.Apply(itemUnit, NameType.NAME);
		}

		public void Apply(int itemTID, long itemCount)
		{
			ItemUnitEx itemUnit = new ItemUnitEx(itemTID, itemCount);
			this.Apply(itemUnit, NameType.NAMExCOUNT);
		}

		public void Apply(int itemTID, long itemCount, NameType nameType)
		{
			ItemUnitEx itemUnit = new ItemUnitEx(itemTID, itemCount);
			this.Apply(itemUnit, nameType);
		}

		/// <summary>
		/// Does nothing when the unit or its table data is null, so earlier content stays on
		/// screen.
		/// </summary>
		public void Apply(ItemUnitEx itemUnit, NameType nameType)
		{
			if (itemUnit == null || itemUnit.itemData == null)
			{
				return;
			}

			SetItemIcon(itemUnit.itemData.itemIcon);
			SetItemName(itemUnit.itemData, itemUnit.itemCount, nameType);
			SetItemTheme(string.Empty);
			SetItemDesc(itemUnit.itemData.itemDesc);
		}

		public void Apply(MoneyType moneyType)
		{
			Apply(moneyType, 1, NameType.NAME);
		}

		public void Apply(MoneyType moneyType, long moneyValue)
		{
			Apply(moneyType, moneyValue, NameType.MONEY);
		}

		/// <summary>
		/// Money types are mapped to their item TIDs and then drawn as ordinary items. A money type
		/// not listed leaves itemTID at 0.
		/// </summary>
		public void Apply(MoneyType moneyType, long moneyValue, NameType nameType)
		{
			int itemTID = 0;

			switch (moneyType)
			{
				case MoneyType.Gold: itemTID = ItemTBL.goldTID; break;
				case MoneyType.Cash: itemTID = ItemTBL.cashTID; break;
				case MoneyType.Mileage: itemTID = ItemTBL.mileageTID; break;
				case MoneyType.MyClubTP: itemTID = ItemTBL.myClubTPTID; break;
				case MoneyType.MyClubSP: itemTID = ItemTBL.myClubSPTID; break;
				case MoneyType.MyClubTeamSP: itemTID = ItemTBL.myClubTeamSPTID; break;
			}

			ItemUnitEx itemUnit = new ItemUnitEx(itemTID, moneyValue);
			Apply(itemUnit, nameType);
		}

		/// <summary>
		/// Draws the item normally, then replaces the name and description with the given strings.
		/// </summary>
		public void Apply(int itemTID, string name, string desc)
		{
			this.Apply(itemTID);
			SetItemName(name);
			SetItemDesc(desc);
		}

		/// <summary>
		/// Hides the icon rather than destroying it, so a later SetItemIcon shows it again.
		/// </summary>
		public void SetEmpty(string name = null)
		{
			UIUtil.SetActive(unitIcon, false);
			UIUtil.SetText(txtName, name);
		}

		/// <summary>
		/// Creates the icon under goIconRoot only while unitIcon is unset, so repeated calls reuse
		/// one instance.
		/// </summary>
		public void SetItemIcon(string itemIconName)
		{
			if (null == unitIcon)
			{
				unitIcon = Items.Utility.CreateItemIcon(prefabItemIcon, goIconRoot);
			}

			if (null != unitIcon)
			{
				Sprite spr = Manage.Utility.GetItemIcon(itemIconName);

				UIUtil.SetActive(unitIcon, true);

				unitIcon.Apply(spr);
			}
		}

		public void SetItemName(ItemData itemData, long itemCount, NameType nameType)
		{
			if (null == txtName)
			{
				return;
			}

			string strName = null;

			// The count text used by xCOUNT and NAMExCOUNT comes from the item's effect type
			// instead of plain number formatting.
			string sForced = Items.Utility.GetItemCountByEffectType(itemData.TID, itemCount);

			switch (nameType)
			{
				case NameType.NAME: strName = itemData.itemName; break;
				case NameType.COUNT: strName = Manage.Utility.GetNumberString(itemCount); break;
				case NameType.xCOUNT: strName = sForced; break;
				case NameType.NAMExCOUNT: strName = string.Format("{0} {1}", itemData.itemName, sForced); break;
				// Rich text: italic, size 22, count with group separators, so 1500 shows as "Name
				// x 1,500" under an invariant-style culture.
				case NameType.NAMEXCOUNTITARICFORCED: strName = string.Format("{0} <i><size=22>x {1:n0}</size></i>", itemData.itemName, itemCount); break;
                case NameType.MONEY: strName = string.Format("{0} {1}", Manage.Utility.GetNumberString(itemCount), itemData.itemName); break;
				// The name goes on its own line, above "X" and the count.
				case NameType.NAMELINEXCOUNT: strName = string.Format("{0}\nX{1}", itemData.itemName, Manage.Utility.GetNumberString(itemCount)); break;
			}

			UIUtil.SetText(txtName, strName);
		}

		public void SetItemName(string name)
		{
			UIUtil.SetText(txtName, name);
		}

		public void SetItemTheme(string itemTheme)
		{
			if (null == txtTheme)
			{
				return;
			}

			UIUtil.SetText(txtTheme, itemTheme);
		}

		public void SetItemDesc(string itemDesc)
		{
			if (null == txtDesc)
			{
				return;
			}

			UIUtil.SetText(txtDesc, itemDesc);
		}

		/// <summary>
		/// Reorders the icon among its siblings. It needs unitIcon to exist already, which
		/// SetItemIcon or an Apply ensures.
		/// </summary>
		public void SetPrefabPosition(bool isFirst)
		{
			if (isFirst)
			{
				unitIcon.transform.SetAsFirstSibling();
			}
			else
			{
				unitIcon.transform.SetAsLastSibling();
			}
		}
	}
}
