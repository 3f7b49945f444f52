using System.Collections.Generic;

namespace League
{
	//-- Desc : helpers of the league mode: the league's teams and rosters, the match preparation and the derby bracket
	public static class Utility
	{
		const int KBO_TEAM_TID_BASE		= 201800;	//!< 리그 팀 TID = BASE + 번호(1부터).
		const int KBO_TEAM_COUNT		= 10;		//!< 리그 팀 수.
		const int HR_DERBY_ENTRANT_COUNT	= 8;	//!< 홈런더비 참가 수.

		static LeagueManager leagueMgr { get { return Singleton<LeagueManager>.Inst; } }

		//-- a league team with the table lineup of teamTID; it joins the league's teams (null: no lineup)
		public static LeagueSeason.Team BuildKBOLeagueTeam(int teamTID, bool isUser)
		{
			Roster roster = BuildLeagueRoster(teamTID);
			if (null == roster)
			{
				return null;
			}

			LeagueSeason.Team team = new LeagueSeason.Team(teamTID, 0, 0, isUser);
			team.SetTeamRoster(roster);
			leagueMgr.teamMgr.AddTeam(team);
			return team;
		}

		//-- every other league team (with a table lineup) as an AI team; false when one fails to build
		public static bool BuildKBOLeagueAITeam(int userTeamTID)
		{
			for (int i = 1; i <= KBO_TEAM_COUNT; i++)
			{
				int teamTID = KBO_TEAM_TID_BASE + i;
				if (teamTID == userTeamTID || null == LeagueLineupTBL.GetData(teamTID))
				{
					continue;
				}

				if (null == BuildKBOLeagueTeam(teamTID, false))
				{
					return false;
				}
			}

			return true;
		}

		//-- the table roster of a league team (lineup and farm players)
		public static Roster BuildLeagueRoster(int teamTID)
		{
			return RosterFactory.BuildRoster_LeagueTeam(teamTID);
		}

		//-- the user's streak records of a league match: the season's streaks of the user's league team go on with the
		//   match (its game loader's side of the user); false when the user's team is not in the match
		public static bool BuildUserStreakRecords(Match.DataManager matchDataMgr)
		{
			Match.TeamInfo teamInfo = (null == matchDataMgr || null == matchDataMgr.gameLoader) ? null : matchDataMgr.teamMgr.GetUserTeam();
			LeagueSeason.Team team = (null == teamInfo) ? null : leagueMgr.teamMgr.FindTeam(teamInfo.teamTID);
			if (null == team)
			{
				return false;
			}

			Match.xTeamLoadInfo loadInfo = (FieldType.Away == teamInfo.fieldType) ? matchDataMgr.gameLoader.awayTeamInfo : matchDataMgr.gameLoader.homeTeamInfo;
			loadInfo.streakRecords.Clear();
			if (null != team.recordInfo.streakRecords)
			{
				foreach (StreakRecord record in team.recordInfo.streakRecords)
				{
					for (int type = 0; type < (int)StreakRecord.Type.RecordMax; ++type)
					{
						Match.xStreakRecord streak = new Match.xStreakRecord(record.cardTID, type, 0);
						streak.recordValue = record[type];
						loadInfo.streakRecords.Add(streak);
					}
				}
			}
			return true;
		}

		//-- the season records of one side's players (its league team's batter and pitcher records of the players in the
		//   match) on the match's game loader; false when the side or its league team is not known
		public static bool BuildLeaguePlayerRecords(Match.DataManager matchDataMgr, FieldType fieldType)
		{
			Match.TeamInfo teamInfo = (null == matchDataMgr || null == matchDataMgr.gameLoader) ? null : matchDataMgr.teamMgr.GetTeam(fieldType);
			LeagueSeason.Team team = (null == teamInfo) ? null : leagueMgr.teamMgr.FindTeam(teamInfo.teamTID);
			if (null == team)
			{
				return false;
			}

			List<IRecord> records = new List<IRecord>();
			foreach (PlayerBase player in teamInfo.players)
			{
				if (null == player)
				{
					continue;
				}
				BatterRecord batter = team.recordInfo.FindBatterRecord(player.cardUID, player.cardTID);
				if (null != batter)
				{
					records.Add(batter);
				}
				PitcherRecord pitcher = team.recordInfo.FindPitcherRecord(player.cardUID, player.cardTID);
				if (null != pitcher)
				{
					records.Add(pitcher);
				}
			}

			Match.xTeamLoadInfo loadInfo = (FieldType.Away == fieldType) ? matchDataMgr.gameLoader.awayTeamInfo : matchDataMgr.gameLoader.homeTeamInfo;
			loadInfo.seasonRecords = records;
			return true;
		}

		//-- the play module of a league match's play type (quick/none: no module)
		public static Match.PlayModuleType GetModuleType(Match.PlayType playType)
		{
			switch (playType)
			{
				case Match.PlayType.Play:		return Match.PlayModuleType.SinglePlay;
				case Match.PlayType.View:		return Match.PlayModuleType.SingleView;
				case Match.PlayType.Highlight:	return Match.PlayModuleType.SingleHighlight;
				default:						return Match.PlayModuleType.None;
			}
		}

		//-- a match of the schedule: round, away - home and the score once it was played
		public static string GetMatchString(LeagueSeason.MatchInfo match)
		{
			string teams = string.Format("R{0} {1} - {2}", match.roundNumber, Manage.Utility.GetTeamNameFromTeamTID(match.awayTeamID), Manage.Utility.GetTeamNameFromTeamTID(match.homeTeamID));
			return match.isMatchEnd ? string.Format("{0}  {1} : {2}", teams, match.awayTeamScore, match.homeTeamScore) : teams;
		}

		//-- the schedule of the series going on, a match a line (round 0 : all its rounds); the post season's series one after another
		public static string GetScheduleString(LeagueSeason.ScheduleManager scheduleMgr, int round = 0)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int index = 1; ; ++index)
			{
				LeagueSeason.MatchSchedule schedule = scheduleMgr.GetMatchSchedule(scheduleMgr.seriesType, index);
				if (null == schedule || null == schedule.matchInfos)
					break;
				foreach (LeagueSeason.MatchInfo match in schedule.matchInfos)
				{
					if (0 == round || match.roundNumber == round)
						text.AppendLine(GetMatchString(match));
				}
				if (scheduleMgr.isPennantRace)
					break;
			}
			return text.ToString();
		}

		//-- the standings, a team a line: rank (- before its first game), team, wins-draws-losses
		public static string GetStandingsString(LeagueSeason.ScheduleManager scheduleMgr)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			LeagueSeason.TeamRanking ranking = scheduleMgr.teamRanking.GetRanking(0);
			if (null != ranking)
			{
				foreach (LeagueSeason.TeamRankInfo info in ranking.teamRanks)
					text.AppendLine(string.Format("{0}. {1}  {2}-{3}-{4}", (0 < info.ranking) ? info.ranking.ToString() : "-", Manage.Utility.GetTeamNameFromTeamTID(info.teamID), info.winCount, info.drawCount, info.loseCount));
			}
			return text.ToString();
		}

		//-- the derby bracket: the first round pairs the entrants by seed (1-8, 4-5, 2-7, 3-6)
		public static List<LeagueHomerunTournament> GetHomerunTournamentList()
		{
			List<LeagueHomerunTournament> list = new List<LeagueHomerunTournament>();
			int[] seeds = { 1, 4, 2, 3 };
			for (int i = 0; i < seeds.Length; i++)
			{
				list.Add(new LeagueHomerunTournament(1, i + 1, seeds[i], HR_DERBY_ENTRANT_COUNT + 1 - seeds[i]));
			}

			return list;
		}
	}
}
