using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 일정 생성기 : 페넌트레이스는 시즌 팀들의 라운드 로빈(라운드마다 모든 팀이 한 경기, 모든 팀이 서로 한 번씩),
	/// 포스트시즌은 시드 순서의 시리즈(아래 시드 둘이 가장 낮은 시리즈, 이긴 팀이 다음 시드와 다음 시리즈).
	/// </summary>
	public class ScheduleMaker : IScheduler
	{
		//!< 시리즈별 경기 수 : first(C) 1경기, second(B) 1경기, playoffs(A) 3경기, championship series(S) 5경기.
		static readonly SeriesType[] postSeries = { SeriesType.PostSeason_C, SeriesType.PostSeason_B, SeriesType.PostSeason_A, SeriesType.PostSeason_S };
		static readonly int[] postSeriesGames = { 1, 1, 3, 5 };

		public int aAllstarTeamTID { get { return SeasonAllStarDefine.aTeamTID; } }
		public int bAllstarTeamTID { get { return SeasonAllStarDefine.bTeamTID; } }

		//!< 라운드 로빈 : 첫 팀을 두고 나머지를 한 칸씩 돌린다(홀수 팀이면 빈 자리와 만나는 팀은 쉰다). 홈/원정은 라운드마다 바뀐다.
		public bool ApplyPRSchedule(ScheduleManager sMgr, MatchSchedule schedule, ref bool bHomerunDerby)
		{
			List<int> teamIDs = new List<int>();
			foreach (Team team in sMgr.teamMgr.teams)
				teamIDs.Add(team.teamTID);
			if (2 > teamIDs.Count)
				return false;

			teamIDs.Sort();
			if (0 != (teamIDs.Count & 1))
				teamIDs.Add(0);

			int count = teamIDs.Count;
			for (int round = 1; round < count; ++round)
			{
				int match = 0;
				for (int i = 0; i < count / 2; ++i)
				{
					int awayID = teamIDs[i];
					int homeID = teamIDs[count - 1 - i];
					if (0 == awayID || 0 == homeID)
						continue;
					if (0 == ((round + i) & 1))
					{
						awayID = homeID;
						homeID = teamIDs[i];
					}
					bool userMatch = sMgr.IsUserTeam(awayID) || sMgr.IsUserTeam(homeID);
					schedule.Add(new MatchInfo(round, ++match, awayID, homeID, userMatch, 0, 0, Manage.Utility.GetStadiumTIDFromTeamTID(homeID)));
				}
				teamIDs.Insert(1, teamIDs[count - 1]);
				teamIDs.RemoveAt(count);
			}

			bHomerunDerby = false;
			schedule.Sort();
			return true;
		}

		//!< 시드(1부터) 팀 수만큼 위에서부터 시리즈를 둔다 : 가장 낮은 시리즈는 아래 두 시드, 그 위는 시드 하나와 아래 시리즈의 승자(정해지면).
		public bool ApplyPSSeries(ScheduleManager sMgr, List<PostSeasonSchedule> schedules)
		{
			List<Team> seeds = new List<Team>();
			foreach (Team team in sMgr.teamMgr.teams)
			{
				if (0 < team.seedNo)
					seeds.Add(team);
			}
			seeds.Sort((l, r) => l.seedNo.CompareTo(r.seedNo));
			if (seeds.Count > postSeries.Length + 1)
				seeds.RemoveRange(postSeries.Length + 1, seeds.Count - postSeries.Length - 1);
			if (2 > seeds.Count)
				return false;

			int first = postSeries.Length - (seeds.Count - 1);
			for (int i = first; i < postSeries.Length; ++i)
			{
				int homeID = seeds[postSeries.Length - 1 - i].teamTID;
				int awayID = (i == first) ? seeds[seeds.Count - 1].teamTID : 0;
				bool userMatch = sMgr.IsUserTeam(awayID) || sMgr.IsUserTeam(homeID);
				schedules.Add(new PostSeasonSchedule(postSeries[i], awayID, homeID, postSeriesGames[i] / 2 + 1, userMatch));
			}
			return true;
		}

		//!< 시리즈의 경기 일정 : 원정 팀이 아직 없으면 아래 시리즈의 승자. 이미 만든 일정은 그대로 둔다.
		public bool ApplyPSSchedules(ScheduleManager sMgr, PostSeasonSchedule psSchedule, MatchSchedule schedule)
		{
			if (0 < schedule.matchCount)
				return true;

			if (0 == psSchedule.awayTeamID)
			{
				PostSeasonSchedule prev = FindSeries(sMgr.postSeason.schedules, psSchedule.seriesType - 1);
				if (null == prev || !prev.isSeriesEnding)
					return false;
				int winnerID = (prev.awayWinCount > prev.homeWinCount) ? prev.awayTeamID : prev.homeTeamID;
				psSchedule.SetAwayTeam(winnerID, sMgr.IsUserTeam(winnerID) || sMgr.IsUserTeam(psSchedule.homeTeamID));
			}

			return RefreshPSSchedules(psSchedule, schedule, 0);
		}

		//!< 무승부 수만큼 경기를 더해 시리즈 경기 수를 맞춘다. 홈은 홀수 경기가 윗 시드, 짝수 경기가 아랫 시드.
		public bool RefreshPSSchedules(PostSeasonSchedule psSchedule, MatchSchedule matchSchedule, int drawCount)
		{
			int games = psSchedule.maxWinCount * 2 - 1 + drawCount;
			for (int round = matchSchedule.matchCount + 1; round <= games; ++round)
			{
				bool isOdd = (0 != (round & 1));
				int awayID = isOdd ? psSchedule.awayTeamID : psSchedule.homeTeamID;
				int homeID = isOdd ? psSchedule.homeTeamID : psSchedule.awayTeamID;
				matchSchedule.Add(new MatchInfo(round, 1, awayID, homeID, psSchedule.isUserMatch, 0, 0, Manage.Utility.GetStadiumTIDFromTeamTID(homeID)));
			}
			return true;
		}

		static PostSeasonSchedule FindSeries(List<PostSeasonSchedule> schedules, SeriesType type)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType == type)
					return schedule;
			}
			return null;
		}
	}
}
