/*
 * Builds the two sides of a match into a match DataManager: each Build* call makes one
 * Match.TeamInfo (players, starting pitcher, name, uniforms) from the mode's roster and adds it
 * to the data manager's team manager on the given field.
 */
using System.Collections.Generic;

using Match;

public static class TeamFactory
{
	#region quickmatch

	//-- a table team (quick match lineup of lineupTID) on the field
	public static bool BuildQuickMatchTeam(DataManager dataMgr, int teamTID, FieldType fieldType, int lineupTID, int emblemTID, string teamName, int starter, int pitchCount, bool isMyTeam)
	{
		Roster roster = null;
		if (!RosterFactory.BuildRoster_QuickMatch(ref roster, lineupTID))
		{
			return false;
		}

		int userCode = isMyTeam ? UserInfo.Inst.accountID : GetAIUserCode(fieldType);
		return AddTeam(dataMgr, roster.GetMainRosterPlayers(), userCode, fieldType, teamTID, emblemTID, 0, starter, teamName, isMyTeam);
	}

	//-- a user's (or opponent's) main roster on the field
	public static bool BuildQuickMatchTeam(DataManager dataMgr, List<PlayerBase> players, int userCode, FieldType fieldType, int teamTID, int emblemTID, int uniformTID, int starter, int pitchCount, string teamName, bool isMyTeam)
	{
		return AddTeam(dataMgr, players, userCode, fieldType, teamTID, emblemTID, uniformTID, starter, teamName, isMyTeam);
	}

	#endregion

	#region tutorial

	//-- the tutorial team: a quick match lineup with the chosen uniform
	public static bool BuildTutorialTeam(DataManager dataMgr, int teamTID, FieldType fieldType, int lineupTID, int emblemTID, int uniformTID, string teamName, int starter, int pitchCount, bool isMyTeam)
	{
		Roster roster = null;
		if (!RosterFactory.BuildRoster_QuickMatch(ref roster, lineupTID))
		{
			return false;
		}

		int userCode = isMyTeam ? UserInfo.Inst.accountID : GetAIUserCode(fieldType);
		return AddTeam(dataMgr, roster.GetMainRosterPlayers(), userCode, fieldType, teamTID, emblemTID, uniformTID, starter, teamName, isMyTeam);
	}

	#endregion

	#region myclub

	//-- the club's main roster against another club; the starter is the pitcher of pitcherUID when it is in the lineup
	public static bool BuildMyClubMatchTeam(DataManager dataMgr, List<PlayerBase> players, int userCode, FieldType fieldType, int pitcherUID, string teamName, int starter, bool isMyTeam)
	{
		if (null != players)
		{
			PlayerBase pitcher = players.Find(p => null != p && p.cardUID == pitcherUID);
			if (null != pitcher && 0 <= pitcher.pitcherIndex)
			{
				starter = pitcher.pitcherIndex;
			}
		}

		int teamTID = Singleton<MyClubManager>.Inst.teamTID;
		return AddTeam(dataMgr, players, userCode, fieldType, teamTID, 0, 0, starter, teamName, isMyTeam);
	}

	//-- one side of a season match: the club's roster for the user, else the season AI roster at the level (a league match: the league team's roster)
	public static bool BuildMyClubSeasonMatchTeam(DataManager dataMgr, FieldType fieldType, int level, int teamTID, int starter, bool isUser)
	{
		Roster roster;
		if (GameMode.League == dataMgr.gameMode)
		{
			LeagueSeason.Team team = Singleton<LeagueManager>.Inst.teamMgr.FindTeam(teamTID);
			roster = (null != team) ? team.teamRoster : null;
		}
		else
			roster = isUser ? Singleton<MyClubManager>.Inst.roster : RosterFactory.BuildRoster_MyClubSeasonAITeam(level, teamTID);
		if (null == roster)
		{
			return false;
		}

		int userCode = isUser ? UserInfo.Inst.accountID : GetAIUserCode(fieldType);
		string teamName = isUser ? UserInfo.Inst.accountName : null;
		return AddTeam(dataMgr, roster.GetMainRosterPlayers(), userCode, fieldType, teamTID, 0, 0, starter, teamName, isUser);
	}

	//-- one side of a placement match from the client's team info (isPlay: the side is played, kept in info.bPlay)
	public static bool BuildPlacementMatchTeam(DataManager dataMgr, MyClub.PlacementMatchInfo.TeamInfo info, bool isPlay)
	{
		if (null == info || null == info.roster)
		{
			return false;
		}

		info.bPlay = isPlay;

		int userCode = (0 != info.accountID) ? info.accountID : GetAIUserCode(info.field);
		return AddTeam(dataMgr, info.roster.GetMainRosterPlayers(), userCode, info.field, info.teamTID, info.emblemTID, info.uniformTID, info.startPitcherOrder, info.name, info.isMyTeam);
	}

	#endregion

	#region league

	//-- one all-star squad: each player built from its card into its lineup slot and position
	public static bool BuildLeagueAllStarTeam(DataManager dataMgr, FieldType fieldType, Roster userRoster, LeagueSeason.AllStarTeam team, int level, bool isUserMatch)
	{
		if (null == team || null == team.players || 0 == team.players.Count)
		{
			return false;
		}

		Roster roster = new Roster();
		foreach (LeagueSeason.AllStarPlayer player in team.players)
		{
			if (null == player || !player.IsValid())
			{
				continue;
			}

			PlayerBase pb = roster.BuildToLineup(player.cardUID, player.cardTID, player.lineup, player.position);
			if (null == pb)
			{
				return false;
			}
		}

		int userCode = isUserMatch ? UserInfo.Inst.accountID : GetAIUserCode(fieldType);
		return AddTeam(dataMgr, roster.GetMainRosterPlayers(), userCode, fieldType, team.teamID, 0, 0, 0, null, isUserMatch);
	}

	//-- one side of a home run derby match: the derby batter and the derby pitcher (card pitcherUID) as starter
	public static bool BuildLeagueHRDerbyEx(DataManager dataMgr, FieldType fieldType, LeagueSeason.HRDerbyPlayer player, Roster userRoster, int pitcherUID, int starter)
	{
		if (null == player || null == player.playerBase)
		{
			return false;
		}

		Roster roster = new Roster();
		PlayerBase pitcher = roster.BuildToLineup(pitcherUID, pitcherUID, starter, PlayerPosition.SP);
		if (null == pitcher)
		{
			return false;
		}

		PlayerBase batter = player.playerBase;
		batter.batterIndex = 0;

		List<PlayerBase> players = new List<PlayerBase>();
		players.Add(batter);
		players.Add(pitcher);

		int userCode = player.isUserCtrl ? UserInfo.Inst.accountID : GetAIUserCode(fieldType);
		return AddTeam(dataMgr, players, userCode, fieldType, player.teamTID, 0, 0, starter, null, player.isUserCtrl);
	}

	#endregion

	#region local func

	//-- an AI side's user code: one per field, so both sides stay apart in the team manager
	static int GetAIUserCode(FieldType fieldType)
	{
		return (int)fieldType + 1;
	}

	static bool AddTeam(DataManager dataMgr, List<PlayerBase> players, int userCode, FieldType fieldType, int teamTID, int emblemTID, int uniformTID, int starter, string teamName, bool isMyTeam)
	{
		if (null == dataMgr || null == dataMgr.teamMgr || null == players || 0 == players.Count)
		{
			return false;
		}

		TeamListData teamData = TeamListTBL.GetData(teamTID);
		TeamGroupData groupData = (null != teamData) ? TeamGroupTBL.GetData(teamData.teamGroupTID) : null;

		TeamInfo team = new TeamInfo();
		team.myTeam = isMyTeam;
		team.userCode = userCode;
		team.userEmblemTID = emblemTID;
		team.fieldType = fieldType;
		team.teamTID = teamTID;
		team.teamGroupTID = (null != teamData) ? teamData.teamGroupTID : 0;
		team.teamName = !string.IsNullOrEmpty(teamName) ? teamName : ((null != groupData) ? Manage.Utility.GetString(groupData.teamNameFullNo) : string.Empty);
		team.players = players.ToArray();
		team.starter = starter;

		if (0 >= uniformTID && null != teamData)
		{
			uniformTID = teamData.teamUniform;
		}

		UniformListData uniform = (0 < uniformTID) ? UniformListTBL.GetData(uniformTID) : null;
		if (null != uniform)
		{
			team.teamUniformTID = uniform.TID;
			team.awayUniformTID = uniform.awayTID;
			team.homeUniformTID = uniform.homeTID;
		}

		dataMgr.teamMgr.AddTeam(team);
		return true;
	}

	#endregion
}
