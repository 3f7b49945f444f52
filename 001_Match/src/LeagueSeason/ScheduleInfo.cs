/*
 * Stores the user's team, the level, and the current and next series and round, plus the last
 * match result and the postseason, home run derby and all-star values the manager hands in. Reset
 * moves current and next together, while SetNext changes only the next values, which stay pending
 * until a later Reset.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 시즌 진행 정보 : 현재/다음 시리즈와 라운드, 레벨, 유저 팀.
	/// </summary>
	public class ScheduleInfo
	{
		public ScheduleInfo()
		{
			// Clear also sets both series types to None, so a new info starts with no series.
			Clear();
		}

		public int userTeamTID { get; private set; }
		public int userAllStarTeamTID { get; private set; }		//!< 올스타전의 유저 팀.
		public int level { get; private set; }

		public SeriesType seriesType { get; private set; }
		public int roundNumber { get; private set; }
		public SeriesType nextSeriesType { get; private set; }
		public int nextRoundNumber { get; private set; }

		public bool isHasPostSeason { get; private set; }			//!< 포스트시즌 진출 여부.
		public int matchResult { get; private set; }				//!< 마지막 경기 결과.
		public int hrDerbyIndex { get; private set; }
		public int allStarIndex { get; private set; }

		public bool IsUserTeam(int teamTID)
		{
			// Zero and negative IDs never match, so the 0 placeholder ScheduleMaker uses for an
			// undecided away team never counts as the user's.
			if (0 >= teamTID)
				return false;
			return (teamTID == userTeamTID) || (teamTID == userAllStarTeamTID);
		}

		public void Clear()
		{
			userTeamTID = 0;
			userAllStarTeamTID = 0;
			level = 0;
			seriesType = SeriesType.None;
			roundNumber = 0;
			nextSeriesType = SeriesType.None;
			nextRoundNumber = 0;
			isHasPostSeason = false;
			matchResult = 0;
			hrDerbyIndex = 0;
			allStarIndex = 0;
		}

		public void Start(int teamTID, int _level)
		{
			userTeamTID = teamTID;
			level = _level;
		}

		public void SetLevel(int _level)
		{
			level = _level;
		}

		//!< 현재 시리즈/라운드 변경. 다음 진행은 서버가 알려줄 때까지 지금 그대로다.
		public void Reset(SeriesType type, int round)
		{
			seriesType = type;
			roundNumber = round;
			nextSeriesType = type;
			nextRoundNumber = round;
		}

		public void SetNext(SeriesType type, int round)
		{
			nextSeriesType = type;
			nextRoundNumber = round;
		}

		public void SetResult(int result, bool hasPostSeason)
		{
			matchResult = result;
			isHasPostSeason = hasPostSeason;
		}

		public void SetResult(int result)
		{
			matchResult = result;
		}

		public void SetHRDerby(int index)
		{
			hrDerbyIndex = index;
		}

		public void SetAllStar(int index)
		{
			allStarIndex = index;
		}

		public void SetUserAllStarTeamID(int teamTID)
		{
			userAllStarTeamTID = teamTID;
		}
	}
}
