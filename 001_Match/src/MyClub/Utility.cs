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

		//-- the stats of a team equipment's skill (MyClubPlayerSkillListTBL, 0: none) on every match player; a second equipment's add up
		public static void OnActiveEquip(int skillTID, ref List<Match.xPlayerData> players)
		{
			AddTeamSkill(ADD_STAT_EQUIP, skillTID, players);
		}

		//-- the stats of the head coach's skill (0: none) on every match player
		public static void OnActiveHeadCoach(int skillTID, ref List<Match.xPlayerData> players)
		{
			AddTeamSkill(ADD_STAT_HEADCOACH, skillTID, players);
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

		//-- the user's streak records of a season match: the season's streaks of the user team's players, on the user side of the match
		public static bool BuildUserStreakRecords(Match.DataManager matchDataMgr)
		{
			if (matchDataMgr == null || matchDataMgr.gameLoader == null)
				return false;

			Match.TeamInfo userTeam = matchDataMgr.teamMgr.GetUserTeam();
			if (userTeam == null)
				return false;

			Match.xTeamLoadInfo loadInfo = GetLoadInfo(matchDataMgr, userTeam.fieldType);
			loadInfo.streakRecords.Clear();
			LeagueSeason.Team seasonTeam = Singleton<MyClubManager>.Inst.season.teamMgr.FindTeam(userTeam.teamTID);
			if (seasonTeam == null || seasonTeam.recordInfo.streakRecords == null)
				return true;

			foreach (StreakRecord streak in seasonTeam.recordInfo.streakRecords)
			{
				for (int i = 0; i < streak.record.Length; i++)
				{
					if (streak.record[i].ongoing == 0 && streak.record[i].maximum == 0)
						continue;
					Match.xStreakRecord rec = new Match.xStreakRecord(streak.cardTID, i, 0);
					rec.recordValue = streak.record[i];
					loadInfo.streakRecords.Add(rec);
				}
			}
			return true;
		}

		//-- the record ranking (top count) of one side: the side and its season team must be known
		public static bool BuildPlayerRecRankInfo(Match.DataManager matchDataMgr, FieldType fieldType, int count)
		{
			return 0 < count && FindSeasonTeam(matchDataMgr, fieldType) != null;
		}

		//-- the season records of one side's players (its season team's batter and pitcher records of the players in the match) on that side of the match
		public static bool BuildSeasonPlayerRecords(Match.DataManager matchDataMgr, FieldType fieldType)
		{
			LeagueSeason.Team seasonTeam = FindSeasonTeam(matchDataMgr, fieldType);
			if (seasonTeam == null || matchDataMgr.gameLoader == null)
				return false;

			Match.TeamInfo teamInfo = matchDataMgr.teamMgr.GetTeam(fieldType);
			List<IRecord> records = new List<IRecord>();
			if (teamInfo.players != null)
			{
				foreach (PlayerBase player in teamInfo.players)
				{
					if (player == null)
						continue;
					BatterRecord batter = seasonTeam.recordInfo.FindBatterRecord(player.cardUID, player.cardTID);
					if (batter != null)
						records.Add(batter);
					PitcherRecord pitcher = seasonTeam.recordInfo.FindPitcherRecord(player.cardUID, player.cardTID);
					if (pitcher != null)
						records.Add(pitcher);
				}
			}
			GetLoadInfo(matchDataMgr, fieldType).seasonRecords = records;
			return true;
		}

		static Match.xTeamLoadInfo GetLoadInfo(Match.DataManager matchDataMgr, FieldType fieldType)
		{
			return fieldType == FieldType.Home ? matchDataMgr.gameLoader.homeTeamInfo : matchDataMgr.gameLoader.awayTeamInfo;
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

		//-- each stat (PlayerDetailStat index) of the skill added under the key
		static void AddTeamSkill(int key, int skillTID, List<Match.xPlayerData> players)
		{
			if (skillTID <= 0 || players == null)
				return;

			StatUnit unit = null;
			GetAttributeStat(skillTID, ref unit);
			for (int i = 0; i < players.Count; i++)
			{
				if (players[i] == null)
					continue;
				for (int stat = 0; stat < (int)PlayerDetailStat.Max; stat++)
					players[i].AddAddStat(key, stat, unit.Get((PlayerDetailStat)stat));
			}
		}
	}
}
