/*
 * Tracks one team's season record. OtherRecord tallies wins, losses and draws from score
 * differences. TeamRecordInfo extends TeamRecord with that tally plus a TeamTotalRecord that
 * accumulates batter and pitcher lines. ApplyGameRecord merges game records in: it adds every line
 * to the running totals but keeps per-player lines only for cards that match the roster.
 */
using UnityEngine;
using Opc.Zaldelin;


namespace LeagueSeason
{
	////////////////////////////////////////////////////////////////////////////////////
	// 상대팀 경기결과(승패무)
	public class OtherRecord
	{
		public OtherRecord()
		{
		}
		
		// 승횟수
		public int winCount { get; set; }
		
		// 패횟수
		public int loseCount { get; set; }
		
		// 무횟수
		public int drawCount { get; set; }

		public int gameCount { get { return winCount + loseCount + drawCount; } }
		/// <summary>
		/// Draws are left out of rateCount, so a win rate built on it ignores them.
		/// </summary>
		public int rateCount { get { return winCount + loseCount; } }

		//------------------------------------------------
		
		// 초기화
		public void Reset(int win, int lose, int draw)
		{
			winCount = win;
			loseCount = lose;
			drawCount = draw;
		}
		
		// 해당팀의 경기결과(승패무)
		public void Result(int deltaScore)
		{
			// Only the sign matters: 5-3 gives +2 and counts a win, while 3-3 gives 0 and counts a
			// draw.
			if(0 < deltaScore)
			{
				winCount += 1;
			}
			else if(0 > deltaScore)
			{
				loseCount += 1;
			}
			else
			{
				drawCount += 1;
			}
		}

		// OtherRecord End
	}	

	////////////////////////////////////////////////////////////////////////////////////
	// 시즌내 팀별 경기기록
	//	시즌 내의 팀 단위의 경기기록을 보관하는 장
	public class TeamRecordInfo : TeamRecord
	{
		////////////////////////////////////////////////////////////
		// TeamRecordInfo : operation
		
		public TeamRecordInfo(int tID, bool isUser) : base(tID, tID, isUser)
		{
			otherRecord = new OtherRecord();
			totalRecord = new TeamTotalRecord(tID, tID);
		}
		
		// 상대팀의 경기결과(승패무)
		public OtherRecord otherRecord { get; private set; }

		// 해당팀의 경기결과(타자기록/투수기록) 누적
		public TeamTotalRecord totalRecord { get; private set; }
		
		////////////////////////////////////////////////////////////
		
		// 해당상대팀의 경기결과(승패무) 적용
		public void ApplyOtherRecord(int win, int lose, int draw)
		{
			otherRecord.Reset(win, lose, draw);
		}

		// 해당팀의 경기결과(승패무)
		public void ApplyOtherResult(int userTeamScore, int aiTeamScore)
		{
			// The difference is userTeamScore minus aiTeamScore, so a win is counted when the
			// first argument is higher.
			otherRecord.Result(userTeamScore - aiTeamScore);
		}

		////////////////////////////////////////////////////////////

		// 해당팀의 경기기록(타자기록/투수기록) 적용
		public void ApplyGameRecord(TeamRecord record, Roster roster)
		{
			foreach(BatterRecord batter in record.batterRecords)
			{
				if(null != totalRecord)
				{
					// Totals take every line before the roster check, so they include players
					// whose per-player lines are skipped below.
					totalRecord.Add(batter);
				}

				BatterRecord batter1 = batter;
				
				if(null != roster)
				{
					PlayerBase playerBase = roster.FindCard(batter1.uniqueID);
					
					// A line is kept only if the roster has a card with that uniqueID and the same
					// cardTID. With no roster, every line is kept.
					if(null == playerBase || batter1.cardTID != playerBase.cardTID)
					{
						continue;
					}
				}
				
				AddBatterRecord(batter1);
			}
			
			foreach(PitcherRecord pitcher in record.pitcherRecords)
			{
				if(null != totalRecord)
				{
					totalRecord.Add(pitcher);
				}
				
				PitcherRecord pitcher1 = pitcher;
				
				if(null != roster)
				{
					PlayerBase playerBase = roster.FindCard(pitcher1.uniqueID);
					
					if(null == playerBase || pitcher1.cardTID != playerBase.cardTID)
					{
						continue;
					}
				}
				
				AddPitcherRecord(pitcher1);
			}
			
			if(null != record.streakRecords)
			{
				foreach(StreakRecord streak in record.streakRecords)
				{
					CopyStreakRecord(streak, true);
				}
			}
		}
		
		// 해당팀의 경기기록(타자기록/투수기록) 적용
		public void ApplyTeamRecord()
		{
			// Builds totals from the lines already stored in this record only when none exist. An
			// existing totalRecord is left untouched.
			if(null == totalRecord)
			{
				totalRecord = new TeamTotalRecord(teamTID, teamTID);
				
				foreach(BatterRecord batter in batterRecords)
				{
					totalRecord.Add(batter);
				}
				
				foreach(PitcherRecord pitcher in pitcherRecords)
				{
					totalRecord.Add(pitcher);
				}
			}
		}

		// TeamRecordInfo End
	}
}
