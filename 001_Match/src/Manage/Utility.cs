using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Manage
{
	//-- Desc : the game's common helpers (texts by string id, numbers as text, ...)
	public static class Utility
	{
		//-- today's index in the week as the server counts it (the game-info load sets it, the condition timer moves it on;
		//   -1 : not told yet)
		public static int dayOfWeek = -1;

		//-- the text of a string id from the string tables; the id itself in brackets when no table has it
		public static string GetString(int stringID)
		{
			string text = AppString.GetString(stringID);
			if (null == text)
				return string.Format("[{0}]", stringID);

			// the tables keep a line break as the two characters "\n"
			return text.Replace("\\n", "\n");
		}

		//-- the same as GetStringFormat
		public static string GetString(int stringID, params object[] args)
		{
			return GetStringFormat(stringID, args);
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

		//-- the atlas of the 430 team marks (TeamResourceTBL's emblem_430 names a sprite of it)
		public static SpriteAtlas GetAtlasTeamMark430()
		{
			return Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "TeamMark430");
		}

		//-- shows the icon of a kind of money (the icon of its item)
		public static void SetMoneyIcon(Image image, MoneyType moneyType, bool isNativeSize = false)
		{
			if (null == image)
				return;

			ItemData data = GetItemData(GetMoneyItemTID(moneyType));
			UIUtil.SetImage(image, (null != data) ? GetItemIcon(data.itemIcon) : null, isNativeSize);
		}
			//-- the main color of a team group (TeamGroupTBL's main color in TeamColorTBL); white when unknown
		public static Color GetTeamColor(int teamGroupTID)
		{
			TeamGroupData group = TeamGroupTBL.GetData(teamGroupTID);
			TeamColorData color = (null != group) ? TeamColorTBL.GetData(group.teamMainColorTID) : null;

			return (null != color) ? color.color : Color.white;
		}
		#region Number
		public static int RoundToInt(double value)
		{
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}

		//-- 2 to the power of n
		public static long PowTwo(int n)
		{
			return (0 <= n && n < 63) ? (1L << n) : 0;
		}

		public static bool IsVaildArrayIndex<T>(T[] array, int index)
		{
			return null != array && 0 <= index && index < array.Length;
		}

		//-- the items of list that pass filter (a new list)
		public static List<T> Filter<T>(List<T> list, Predicate<T> filter)
		{
			if (null == list)
				return null;

			return (null == filter) ? new List<T>(list) : list.FindAll(filter);
		}

		//-- the length of a text as the input limits count it: a character outside ASCII (Hangul ...) counts 2
		public static int GetTextLength(string text)
		{
			if (string.IsNullOrEmpty(text))
				return 0;

			int length = 0;
			foreach (char c in text)
				length += (c < 0x80) ? 1 : 2;
			return length;
		}

		//-- the time left of a limit: hours (all of them), minutes and seconds (12:05:09)
		public static string ToExpireTimerString(ExpireTimer timer)
		{
			TimeSpan remain = timer.remainTime;
			return string.Format("{0:00}:{1:00}:{2:00}", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
		}
		#endregion

		#region Money
		//-- the item that stands for a kind of money (0 : none)
		public static int GetMoneyItemTID(MoneyType moneyType)
		{
			switch (moneyType)
			{
				case MoneyType.Gold:			return ItemTBL.goldTID;
				case MoneyType.Cash:			return ItemTBL.cashTID;
				case MoneyType.Mileage:			return ItemTBL.mileageTID;
				case MoneyType.MyClubTP:		return ItemTBL.myClubTPTID;
				case MoneyType.MyClubSP:		return ItemTBL.myClubSPTID;
				case MoneyType.MyClubTeamSP:	return ItemTBL.myClubTeamSPTID;
				case MoneyType.ChallengePoint:	return ItemTBL.challengePointTID;
			}
			return 0;
		}

		//-- an amount of money (or a count, a score ...) as shown: with thousands separators
		public static string GetMoneyText(long value)
		{
			return GetNumberString(value);
		}

		//-- the name of a kind of money (its item's name)
		public static string GetMoneyString(MoneyType moneyType)
		{
			ItemData data = GetItemData(GetMoneyItemTID(moneyType));
			return (null != data) ? data.itemName : moneyType.ToString();
		}

		//-- an amount of a kind of money; with its name after it when isName (1,000 Gold)
		public static string GetMonyValue(MoneyType moneyType, long value, bool isName)
		{
			string text = GetMoneyText(value);
			return isName ? string.Format("{0} {1}", text, GetMoneyString(moneyType)) : text;
		}
		#endregion

		#region Team
		public static TeamListData GetTeamListData(int teamTID)
		{
			return TeamListTBL.GetData(teamTID);
		}

		public static int GetTeamGroupTIDFromTeamTID(int teamTID)
		{
			TeamListData team;
			return TeamListTBL.GetDicData().TryGetValue(teamTID, out team) ? team.teamGroupTID : 0;
		}

		//-- the team of a team group (the first in the table; 0 : none)
		public static int GetTeamTIDFromTeamGroupTID(int teamGroupTID)
		{
			int found = 0;
			foreach (KeyValuePair<int, TeamListData> pair in TeamListTBL.GetDicData())
			{
				if (pair.Value.teamGroupTID == teamGroupTID && (0 == found || pair.Key < found))
					found = pair.Key;
			}
			return found;
		}

		//-- the home stadium of a team (0 : none)
		public static int GetStadiumTIDFromTeamTID(int teamTID)
		{
			TeamListData team;
			return TeamListTBL.GetDicData().TryGetValue(teamTID, out team) ? team.teamGround : 0;
		}

		public static StadiumData GetStadiumData(int stadiumTID)
		{
			return StadiumTBL.GetData(stadiumTID);
		}

		//-- the name of a team: full or short (isShort); with its season year before it when isSeason (2018 ...)
		public static string GetTeamNameFromTeamTID(int teamTID, bool isShort = false, bool isSeason = false)
		{
			TeamGroupData group = TeamGroupTBL.GetData(GetTeamGroupTIDFromTeamTID(teamTID));
			if (null == group)
				return string.Empty;

			string name = GetString(isShort ? group.teamNameShortNo : group.teamNameFullNo);
			return isSeason ? string.Format("{0} {1}", teamTID / 100, name) : name;
		}

		//-- the main color (TeamColorTBL TID) of a team group (0 : none)
		public static int GetTeamColorTID(int teamGroupTID)
		{
			TeamGroupData group = TeamGroupTBL.GetData(teamGroupTID);
			return (null != group) ? group.teamMainColorTID : 0;
		}

		//-- the sprite of a team mark of the 700 size
		public static Sprite GetSpriteTeamMark700(string spriteName)
		{
			if (string.IsNullOrEmpty(spriteName))
				return null;

			SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "TeamMark700");
			return (null != atlas) ? atlas.GetSprite(spriteName) : null;
		}
		#endregion

		#region Player
		private static readonly string[] positionNames = { "지명타자", "투수", "포수", "1루수", "2루수", "3루수", "유격수", "좌익수", "중견수", "우익수", "선발투수", "중계투수", "마무리투수" };
		private static readonly string[] positionNamesENG = { "DH", "P", "C", "1B", "2B", "3B", "SS", "LF", "CF", "RF", "SP", "RP", "CP" };

		public static bool IsPitcherPosition(PlayerPosition position)
		{
			return PlayerPosition.P == position || PlayerPosition.SP == position || PlayerPosition.RP == position || PlayerPosition.CP == position;
		}

		public static string GetPositionName(PlayerPosition position)
		{
			return (0 <= position && position < PlayerPosition.Max) ? positionNames[(int)position] : "-";
		}

		public static string GetPositionNameENG(PlayerPosition position)
		{
			return (0 <= position && position < PlayerPosition.Max) ? positionNamesENG[(int)position] : "-";
		}

		//-- the main position of a card (PlayerPosition.Max : no such card)
		public static PlayerPosition GetPlayerMainPosition(int cardTID)
		{
			PlayerData data = PlayerTBL.GetData(cardTID);
			return (null != data) ? (PlayerPosition)data.mainposition : PlayerPosition.Max;
		}

		//-- the name of a card's main position
		public static string GetPositionName(int cardTID)
		{
			return GetPositionName(GetPlayerMainPosition(cardTID));
		}

		//-- the name of a pitcher's lineup slot: 0..4 starters, 5..9 relievers, 10 the closer
		public static string GetLineupPositionPitcherName(int slotIndex)
		{
			if (slotIndex < 0)
				return "-";
			if (slotIndex < 5)
				return string.Format("선발{0}", slotIndex + 1);
			if (slotIndex < 10)
				return string.Format("중계{0}", slotIndex - 4);
			return "마무리";
		}

		public static string GetRosterName(RosterType rosterType)
		{
			switch (rosterType)
			{
				case RosterType.Lineup:		return "라인업";
				case RosterType.Inven:		return "보유";
				case RosterType.Storage:	return "보관";
			}
			return "-";
		}

		//-- lineup order: fielders before pitchers, each by position, then by slot
		public static int CompareByPosition(PlayerBase left, PlayerBase right)
		{
			int leftValue = (IsPitcherPosition(left.position) ? 100 : 0) + (int)left.position;
			int rightValue = (IsPitcherPosition(right.position) ? 100 : 0) + (int)right.position;
			if (leftValue != rightValue)
				return leftValue.CompareTo(rightValue);

			return left.slotIndex.CompareTo(right.slotIndex);
		}

		//-- the mean overall of the players (0 for none)
		public static int GetAVGOverall(List<PlayerBase> players)
		{
			if (null == players || 0 == players.Count)
				return 0;

			double sum = 0;
			foreach (PlayerBase player in players)
				sum += player.overall;
			return RoundToInt(sum / players.Count);
		}

		//-- the mean of one stat of the players (0 for none)
		public static int GetAVGOverall(List<PlayerBase> players, PlayerStat stat)
		{
			if (null == players || 0 == players.Count)
				return 0;

			double sum = 0;
			foreach (PlayerBase player in players)
				sum += player.GetStat(stat);
			return RoundToInt(sum / players.Count);
		}

		//-- the condition a table gives a computer team's player, as of today
		public static void SetPlayerBaseCondition(ref PlayerBase player, int conditionTID)
		{
			if (null == player)
				return;

			player.ApplyCondition(conditionTID, 0, Math.Max(0, dayOfWeek));
		}
		#endregion
	}
}
