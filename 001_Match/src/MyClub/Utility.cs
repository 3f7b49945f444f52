using System;
using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : helpers of the club modes: team buffs on the match players, season teams, the record preparation of a club match
	public static class Utility
	{
		//-- the add-stat keys of the match players (xPlayerData.addStats)
		const int ADD_STAT_EQUIP		= (int)PlayerStatus.Equip;
		const int ADD_STAT_HEADCOACH	= (int)PlayerStatus.HeadCoach;
		const int ADD_STAT_TRAINING		= (int)PlayerStatus.Training;
		const int ADD_STAT_ATTRIBUTE	= (int)PlayerStatus.Attribute;

		public static int RoundToInt(double value)
		{
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}

		//-- marks the team equipment skill (0: none) on every match player
		public static void OnActiveEquip(int skillTID, ref List<Match.xPlayerData> players)
		{
			MarkTeamSkill(ADD_STAT_EQUIP, skillTID, players);
		}

		//-- marks the head coach (0: none) on every match player
		public static void OnActiveHeadCoach(int staffTID, ref List<Match.xPlayerData> players)
		{
			MarkTeamSkill(ADD_STAT_HEADCOACH, staffTID, players);
		}

		//-- one training flag of a player: the training index and whether it is on
		public static void OnActiveTraining(byte active, byte enable, ref Match.xPlayerData data)
		{
			if (data != null)
				data.SetAddStat(ADD_STAT_TRAINING, active, enable);
		}

		//-- the player's attributes: each slot's attribute (skill) TID
		public static void OnActiveAttribute(List<Attribute> attributes, ref Match.xPlayerData data)
		{
			if (data == null || attributes == null)
				return;

			for (int i = 0; i < attributes.Count; i++)
			{
				if (attributes[i] != null)
					data.SetAddStat(ADD_STAT_ATTRIBUTE, attributes[i].slotIdx, attributes[i].tID);
			}
		}

		//-- adds the stats of an attribute (MyClubPlayerSkillListTBL) into unit (made when null)
		public static void GetAttributeStat(int attributeTID, ref StatUnit unit)
		{
			if (unit == null)
				unit = StatUnit.Build();

			MyClubPlayerSkillListData data = MyClubPlayerSkillListTBL.GetData(attributeTID);
			if (data == null)
				return;

			for (int i = 0; i < data.addStat.Length; i++)
			{
				AddStatData addStat = data.addStat[i].addStatData;
				if (addStat != null && addStat.isValid)
					unit.Add(addStat.statType, addStat.statValue);
			}
		}

		public static int GetPlayerTIDByUIDAtInGameData(int uID, List<Match.xPlayerData> players)
		{
			if (players == null)
				return 0;

			Match.xPlayerData data = players.Find(p => p != null && p.uniqueID == uID);
			return data == null ? 0 : data.cardTID;
		}

		//-- a season team at the level: the club's own roster for the user, else the table's AI roster; it joins the season's teams
		public static LeagueSeason.Team BuildSeasonTeam(int level, int teamTID, bool isUser)
		{
			MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;

			Roster roster = isUser ? myClubMgr.roster : RosterFactory.BuildRoster_MyClubSeasonAITeam(level, teamTID);
			if (roster == null)
				return null;

			LeagueSeason.Team team = new LeagueSeason.Team(teamTID, 0, 0, isUser);
			team.SetTeamRoster(roster);
			myClubMgr.season.teamMgr.AddTeam(team);
			return team;
		}

		//-- the user's streak records of a season match: the user's team must be in the match
		public static bool BuildUserStreakRecords(Match.DataManager matchDataMgr)
		{
			return matchDataMgr != null && matchDataMgr.teamMgr.GetUserTeam() != null;
		}

		//-- the record ranking (top count) of one side: the side and its season team must be known
		public static bool BuildPlayerRecRankInfo(Match.DataManager matchDataMgr, FieldType fieldType, int count)
		{
			return 0 < count && FindSeasonTeam(matchDataMgr, fieldType) != null;
		}

		//-- the season records of one side's players: the side and its season team must be known
		public static bool BuildSeasonPlayerRecords(Match.DataManager matchDataMgr, FieldType fieldType)
		{
			return FindSeasonTeam(matchDataMgr, fieldType) != null;
		}

		static LeagueSeason.Team FindSeasonTeam(Match.DataManager matchDataMgr, FieldType fieldType)
		{
			if (matchDataMgr == null)
				return null;

			Match.TeamInfo teamInfo = matchDataMgr.teamMgr.GetTeam(fieldType);
			if (teamInfo == null)
				return null;

			return Singleton<MyClubManager>.Inst.season.teamMgr.FindTeam(teamInfo.teamTID);
		}

		static void MarkTeamSkill(int key, int tID, List<Match.xPlayerData> players)
		{
			if (tID <= 0 || players == null)
				return;

			for (int i = 0; i < players.Count; i++)
			{
				if (players[i] != null)
					players[i].SetAddStat(key, 0, tID);
			}
		}
	}
}
