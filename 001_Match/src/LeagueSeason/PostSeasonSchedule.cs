/*
 * One postseason series between two teams, the games scheduled for it, and the wins counted from
 * its finished games. RefreshSeries recounts wins from the schedule and asks the schedule maker to
 * add games for draws; the counts in turn decide isSeriesEnding.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 포스트시즌 한 시리즈(두 팀의 대진)와 그 경기 일정.
	/// </summary>
	public class PostSeasonSchedule
	{
		public PostSeasonSchedule(SeriesType type, int awayID, int homeID, int winCount, bool userMatch)
		{
			seriesType = type;
			awayTeamID = awayID;
			homeTeamID = homeID;
			maxWinCount = winCount;
			isUserMatch = userMatch;
			matchSchedule = new MatchSchedule(0);
		}

		public SeriesType seriesType { get; private set; }
		public int awayTeamID { get; private set; }
		public int homeTeamID { get; private set; }
		public int maxWinCount { get; private set; }				//!< 시리즈 승리에 필요한 승수.
		public bool isUserMatch { get; private set; }
		public MatchSchedule matchSchedule { get; private set; }

		public int awayWinCount { get; private set; }
		public int homeWinCount { get; private set; }
		public int drawCount { get; private set; }

		public bool isSeriesEnding
		{
			// With maxWinCount 2, two wins by either side end the series; a maxWinCount of 0 never
			// ends it.
			get { return (0 < maxWinCount) && (maxWinCount <= awayWinCount || maxWinCount <= homeWinCount); }
		}
		//!< 아래 시리즈가 끝나 정해진 원정 팀.
		public void SetAwayTeam(int awayID, bool userMatch)
		{
			awayTeamID = awayID;
			isUserMatch = userMatch;
		}

		public bool IsMatchTeam(int awayID, int homeID)
		{
			return (awayTeamID == awayID && homeTeamID == homeID) || (awayTeamID == homeID && homeTeamID == awayID);
		}

		public MatchInfo FindRoundMatch(int round, int awayID, int homeID)
		{
			MatchInfo match = matchSchedule.Find(round, awayID, homeID);
			// Tries the given sides first and then swapped, so callers needn't know which team
			// hosted.
			return (null != match) ? match : matchSchedule.Find(round, homeID, awayID);
		}

		//!< 끝난 경기로 시리즈 승패를 다시 세고, 일정 생성기에 남은 경기를 맞추게 한다.
		public void RefreshSeries(ScheduleManager sMgr)
		{
			// Counts restart at zero, so repeated calls recount instead of adding up.
			awayWinCount = 0;
			homeWinCount = 0;
			drawCount = 0;
			foreach (MatchInfo match in matchSchedule.matchInfos)
			{
				if (!match.isMatchEnd)
					continue;
				int awayScore = match.GetTeamScoreByTeamTID(awayTeamID);
				int homeScore = match.GetTeamScoreByTeamTID(homeTeamID);
				// Equal scores count as a draw; RefreshPSSchedules then makes the series
				// maxWinCount*2-1 plus draws games long, so 2 wins needed and 1 draw give 4 games.
				if (awayScore > homeScore)
					awayWinCount++;
				else if (awayScore < homeScore)
					homeWinCount++;
				else
					drawCount++;
			}

			if (null != sMgr && null != sMgr.scheduleMaker)
				sMgr.scheduleMaker.RefreshPSSchedules(this, matchSchedule, drawCount);
		}
	}
}
