/*
 * Keeps the postseason series built by the schedule maker and the shared MatchPlaying that runs
 * one round at a time. Initialize must succeed first; ApplyNextSeries then fills a series' games,
 * and ApplyNextRound hands that round's games of unfinished series to matchPlaying until
 * IsSeriesEnding reports the series done. Clear empties the series and marks the postseason
 * invalid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LeagueSeason
{
	/// <summary>
	/// 포스트시즌 : 시리즈별 대진(PostSeasonSchedule)과 진행 중인 라운드.
	/// </summary>
	public class PostSeason
	{
		public PostSeason()
		{
			schedules = new List<PostSeasonSchedule>();
			matchPlaying = new MatchPlaying(4);
		}

		public bool isValid { get; private set; }
		public List<PostSeasonSchedule> schedules { get; private set; }
		public MatchPlaying matchPlaying { get; private set; }

		public void Clear()
		{
			schedules.Clear();
			matchPlaying.Reset(4);
			isValid = false;
		}

		//!< 일정 생성기로 포스트시즌 시리즈 대진을 만든다.
		public bool Initialize(ScheduleManager sMgr)
		{
			Clear();
			if (null == sMgr.scheduleMaker)
			{
				Debug.LogError("[LeagueSeason::PostSeason] schedule maker isn't exists!");
				return false;
			}
			// isValid follows the maker's answer, which is false when fewer than two teams are
			// seeded.
			isValid = sMgr.scheduleMaker.ApplyPSSeries(sMgr, schedules);
			return isValid;
		}

		//!< 해당 시리즈의 대진별 경기 일정을 만든다.
		public bool ApplyNextSeries(ScheduleManager sMgr, SeriesType type)
		{
			if (!isValid || null == sMgr.scheduleMaker || !IsSeriesEnable(type))
				return false;
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType != type)
					continue;
				// A failure stops the loop and returns false, as happens when a series still waits
				// for the winner of an unfinished lower series; series of this type already
				// handled keep their games.
				if (!sMgr.scheduleMaker.ApplyPSSchedules(sMgr, schedule, schedule.matchSchedule))
					return false;
				schedule.matchSchedule.AdjustMatchNo();
			}
			return true;
		}

		//!< 현재 시리즈의 라운드 경기들로 진행을 시작한다.
		public bool ApplyNextRound(SeriesType type, int round)
		{
			List<MatchInfo> roundMatches = new List<MatchInfo>();
			foreach (PostSeasonSchedule schedule in schedules)
			{
				// Finished series add no games, so only the series still open play in a round.
				if (schedule.seriesType == type && !schedule.isSeriesEnding)
					schedule.matchSchedule.GatherRoundMatches(round, ref roundMatches);
			}
			return matchPlaying.ApplyNextRound(round, roundMatches);
		}

		public bool IsSeriesEnable(SeriesType type)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType == type)
					return true;
			}
			return false;
		}

		public bool IsSeriesEnding(SeriesType type)
		{
			bool isEnable = false;
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType != type)
					continue;
				// True only if at least one series has this type and every such series has ended;
				// with none it is false.
				if (!schedule.isSeriesEnding)
					return false;
				isEnable = true;
			}
			return isEnable;
		}

		public PostSeasonSchedule FindScheduleByUserMatch(SeriesType type)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType == type && schedule.isUserMatch)
					return schedule;
			}
			return null;
		}

		public PostSeasonSchedule FindScheduleByMatchTeam(SeriesType type, int awayID, int homeID)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType == type && schedule.IsMatchTeam(awayID, homeID))
					return schedule;
			}
			return null;
		}

		//!< 시리즈의 startRound 이후 끝난 경기들을 모은다.
		public bool GatherResultMatches(SeriesType type, int startRound, ref List<MatchInfo> matches)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				if (schedule.seriesType != type)
					continue;
				foreach (MatchInfo match in schedule.matchSchedule.matchInfos)
				{
					if (match.roundNumber >= startRound && match.isMatchEnd)
						matches.Add(match);
				}
			}
			// Matches are appended to the given list, and the result is true whenever the list
			// ends up non-empty, counting entries it already held.
			return 0 < matches.Count;
		}

		//!< index 번째(1부터) 시리즈 대진의 일정.
		public MatchSchedule GetMatchSchedule(SeriesType type, int index)
		{
			foreach (PostSeasonSchedule schedule in schedules)
			{
				// index is counted down per matching series: index 2 reaches 0 at the second one,
				// while 1, 0 or a negative index returns the first.
				if (schedule.seriesType == type && 0 >= --index)
					return schedule.matchSchedule;
			}
			return null;
		}
	}
}
