/*
 * Keeps the season's teams in a list, unique by teamTID, and looks them up by TID, by index, by
 * the user flag or by a card in their rosters. Every search is linear and returns the first match
 * in list order.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 시즌 참가 팀 목록.
	/// </summary>
	public class TeamManager
	{
		public TeamManager()
		{
			teams = new List<Team>();
		}

		public List<Team> teams { get; private set; }
		public int teamCount { get { return teams.Count; } }

		public void Clear()
		{
			teams.Clear();
		}

		//!< 같은 TID 의 팀은 교체한다.
		public void AddTeam(Team team)
		{
			if (null == team)
				return;
			// A replaced team is removed and the new one is appended, so its index moves to the
			// end.
			Team old = FindTeam(team.teamTID);
			if (null != old)
				teams.Remove(old);
			teams.Add(team);
		}

		public Team FindTeam(int teamTID)
		{
			foreach (Team team in teams)
			{
				if (team.teamTID == teamTID)
					return team;
			}
			return null;
		}

		public Team GetTeamByIndex(int index)
		{
			// An out-of-range index returns null instead of throwing: with 3 teams, index 3 or -1
			// gives null.
			return (0 <= index && index < teams.Count) ? teams[index] : null;
		}

		public Team GetUserTeam()
		{
			foreach (Team team in teams)
			{
				if (team.isUserTeam)
					return team;
			}
			return null;
		}

		//!< 선수(카드 UID)를 가진 팀과 선수를 찾는다. 없으면 둘 다 null.
		public PlayerBase FindPlayerInTeam(int uID, out Team team)
		{
			foreach (Team it in teams)
			{
				// A team whose roster was set to null is skipped rather than searched.
				if (null == it.teamRoster)
					continue;
				PlayerBase player = it.teamRoster.FindCard(uID);
				if (null != player)
				{
					team = it;
					return player;
				}
			}
			team = null;
			return null;
		}
	}
}
