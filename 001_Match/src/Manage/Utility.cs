using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Manage
{
	//-- Desc : the game's common helpers (texts by string id, numbers as text, ...)
	public static class Utility
	{
		//-- the text of a string id from the string tables; the id itself in brackets when no table has it
		public static string GetString(int stringID)
		{
			string text = AppString.GetString(stringID);
			if (null == text)
				return string.Format("[{0}]", stringID);

			// the tables keep a line break as the two characters "\n"
			return text.Replace("\\n", "\n");
		}

		//-- the text of a string id with its {0}, {1} ... filled in
		public static string GetStringFormat(int stringID, params object[] args)
		{
			string format = GetString(stringID);
			try
			{
				return string.Format(format, args);
			}
			catch (System.FormatException)
			{
				return format;
			}
		}

		//-- a number with thousands separators (12,345)
		public static string GetNumberString(long value)
		{
			return value.ToString("#,0");
		}
			//-- the row of an item in ItemTBL
		public static ItemData GetItemData(int itemTID)
		{
			return ItemTBL.GetData(itemTID);
		}

		//-- the sprite of an item icon name, from the item icon atlas
		public static Sprite GetItemIcon(string iconName)
		{
			if (string.IsNullOrEmpty(iconName))
				return null;

			SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "ItemIcon");
			return (null != atlas) ? atlas.GetSprite(iconName) : null;
		}

		//-- shows the icon of a kind of money (the icon of its item)
		public static void SetMoneyIcon(Image image, MoneyType moneyType, bool isNativeSize = false)
		{
			if (null == image)
				return;

			int itemTID = 0;
			switch (moneyType)
			{
				case MoneyType.Gold: itemTID = ItemTBL.goldTID; break;
				case MoneyType.Cash: itemTID = ItemTBL.cashTID; break;
				case MoneyType.Mileage: itemTID = ItemTBL.mileageTID; break;
				case MoneyType.MyClubTP: itemTID = ItemTBL.myClubTPTID; break;
				case MoneyType.MyClubSP: itemTID = ItemTBL.myClubSPTID; break;
				case MoneyType.MyClubTeamSP: itemTID = ItemTBL.myClubTeamSPTID; break;
				case MoneyType.ChallengePoint: itemTID = ItemTBL.challengePointTID; break;
			}

			ItemData data = GetItemData(itemTID);
			UIUtil.SetImage(image, (null != data) ? GetItemIcon(data.itemIcon) : null, isNativeSize);
		}
			//-- the main color of a team group (TeamGroupTBL's main color in TeamColorTBL); white when unknown
		public static Color GetTeamColor(int teamGroupTID)
		{
			TeamGroupData group = TeamGroupTBL.GetData(teamGroupTID);
			TeamColorData color = (null != group) ? TeamColorTBL.GetData(group.teamMainColorTID) : null;

			return (null != color) ? color.color : Color.white;
		}
	}
}
