/*
 * Holds one season team's identity, rank, separate regular-season and postseason records, season
 * totals and roster. The constructor builds every part up front, so none starts null; the setters
 * later swap or update them.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 시즌 참가 팀 : 순위 정보, 시즌 기록(정규/포스트), 로스터.
	/// </summary>
	public class Team
	{
		public Team(int tID, int league, int division, bool isUser)
		{
			teamTID = tID;
			this.league = league;
			this.division = division;
			isUserTeam = isUser;

			rankInfo = new TeamRankInfo(tID, tID, league, division);
			// Regular-season and postseason records are two distinct objects, so postseason games
			// never change regular-season counts.
			recordInfo = new TeamRecordInfo(tID, isUser);
			recordInfoPS = new TeamRecordInfo(tID, isUser);
			totalRecord = new TeamTotalRecord(tID, tID);
			totalResult = new OtherRecord();
			teamRoster = new Roster();
		}

		public int teamTID { get; private set; }
		public int league { get; private set; }
		public int division { get; private set; }
		public bool isUserTeam { get; private set; }

		public TeamRankInfo rankInfo { get; private set; }			//!< 순위 정보.
		public TeamRecordInfo recordInfo { get; private set; }		//!< 정규시즌 기록.
		public TeamRecordInfo recordInfoPS { get; private set; }	//!< 포스트시즌 기록.
		public TeamTotalRecord totalRecord { get; private set; }	//!< 시즌 누적 기록.
		public OtherRecord totalResult { get; private set; }		//!< 시즌 누적 승패무.

		public Roster teamRoster { get; private set; }
		public int starter { get; set; }							//!< 선발 투수.
		public int seedNo { get; private set; }						//!< 포스트시즌 시드.
		public int gameCount { get; private set; }					//!< 치른 경기 수.

		public void SetTeamRoster(Roster roster)
		{
			teamRoster = roster;
		}

		public void SetGameCountFromRankInfo()
		{
			// This copies the value once; gameCount does not follow later changes to rankInfo
			// until this is called again.
			gameCount = rankInfo.gameCount;
		}

		public void SetSeedNo(int no)
		{
			seedNo = no;
		}

		public void SetTotalSeasonResult(OtherRecord result)
		{
			// The counts are copied into the team's own object; later changes to result do not
			// reach this team.
			totalResult.Reset(result.winCount, result.loseCount, result.drawCount);
		}

		public void SetTotalSeasonRecord(TeamTotalRecord record)
		{
			// Unlike SetTotalSeasonResult, this keeps the caller's object itself, so both sides
			// share it.
			totalRecord = record;
		}
	}
}
