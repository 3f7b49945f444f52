namespace LeagueSeason
{
	////////////////////////////////////////////////////////////////////////////////////
	// 한 개 팀 경기결과 및 순위 정보
	public class TeamRankInfo
	{
		public TeamRankInfo(int tID, int sID, int league, int division)
		{
			teamID   = tID;
			sortID   = sID;
			this.league   = league;
			this.division = division;
			ranking  = 1;
		}

		// 팀
		public int teamID { get; private set; }
		public int sortID { get; private set; }
		
		// 리그
		public int league { get; private set; }

		// 디비전
		public int division { get; private set; }

		// 승 횟수
		public int winCount { get; private set; }

		// 패 횟수
		public int loseCount { get; private set; }

		// 무 횟수
		public int drawCount { get; private set; }

		// 현재 연승(1),연패(-1)
		public int winContinue { get; private set; }

		// 승률
		public float winRate { get; private set; }

		// 현재 팀 순위
		public int ranking { get; private set; }
		
		// 직전 팀 순위
		public int prevRanking { get; private set; }

		// 1위와의 승차 // (1위승차 + 1위패차) / 2차
		public float gameBehind { get; private set; }	// =(1위승+내패)-(내승+1위패)/2
		
		public int gameCount { get { return winCount + loseCount + drawCount; } }		
		public int rateCount { get { return winCount + loseCount; } }
		
		////////////////////////////////////////////////////////////
		
		// 복사본
		public TeamRankInfo Clone()
		{
			var clone = new TeamRankInfo(teamID, sortID, league, division);
			
			clone.winCount		= this.winCount;
			clone.loseCount 	= this.loseCount;
			clone.drawCount 	= this.drawCount;
			clone.winContinue	= this.winContinue;
			clone.winRate		= this.winRate;
			clone.ranking		= this.ranking;
			clone.prevRanking	= this.prevRanking;
			clone.gameBehind	= this.gameBehind;

			return clone;
		}

		////////////////////////////////////////////////////////////
		
		// 해당팀의 경기기록 적용
		public void ApplyTeamRecord(int win, int lose, int draw, int successive)
		{
			winCount		= win;
			loseCount 		= lose;
			drawCount 		= draw;
			winContinue		= successive;
			winRate			= (0 >= rateCount) ? 0f : (float)winCount / rateCount;
		}
		
		// 해당팀의 경기결과(승패무)와 점수차 적용
		public void ApplyGameResult(int deltaScore)
		{
			if(0 < deltaScore)
			{
				if(0 > winContinue)
				{
					winContinue = 0;
				}
				winCount += 1;
				winContinue += 1;
			}
			else if(0 > deltaScore)
			{
				if(0 < winContinue)
				{
					winContinue = 0;
				}				
				loseCount += 1;
				winContinue += -1;
			}
			else
			{
				drawCount += 1;
				winContinue = 0;
			}
			
			winRate = (0 >= rateCount) ? 0f : (float)winCount / rateCount;
		}

		////////////////////////////////////////////////////////////
		
		// 직전 팀 순위 적용한다.
		public void ApplyPrevRanking(int rank)
		{
			prevRanking = rank;
		}

		////////////////////////////////////////////////////////////

		// 해당팀의 순위 적용
		public void ApplyTeamRanking(int rank)
		{
			ranking		= rank;
		}

		// 해당팀의 순위 적용
		public void ApplyTeamRanking(int rank, float gBehind)
		{
			ranking		= rank;
			gameBehind	= gBehind;
		}

		////////////////////////////////////////////////////////////
		
		// 해당팀의 순위 적용
		public void ApplyTeamRanking(TeamRankInfo topRankTeam, int rank)
		{
			prevRanking = this.ranking;
			this.ranking = rank;
			ApplyGameBehind(topRankTeam);
		}
		
		////////////////////////////////////////////////////////////

		// 해당팀의 승차 적용
		public void ApplyGameBehind(TeamRankInfo topRankTeam)
		{
			// 내 팀의 승차 계산, 승차 = ((1위팀 승 - 내팀 승) + (내팀 패 - 1위팀 패)) / 2
			gameBehind = ((topRankTeam.winCount - this.winCount) + (this.loseCount - topRankTeam.loseCount)) / 2f;
		}
		
		////////////////////////////////////////////////////////////
		// 순위 계산 룰 : 성적
		
		// 순위 계산 : 승률 내림차순
		// 체크로직
		//	같은 승률 : 승횟수 내림
		//	같은 승횟수(승률 0%도 포함) : 패횟수 오름
		public static int CompareByGameRecords(TeamRankInfo left, TeamRankInfo right)
		{
			if(left.winRate < right.winRate)
			{
				// 왼쪽이 오른쪽보다 뒤에 있어야 한다.
				return 1;
			}
			else if(left.winRate > right.winRate)
			{
				// 왼쪽이 오른쪽보다 위에 오른다.
				return -1;
			}
			
			if(left.winCount < right.winCount)
			{
				return 1;
			}
			else if(left.winCount > right.winCount)
			{
				return -1;
			}

			// 패횟수가 적으면 위에 있어야 하기때문에 반대로 계산
			if(left.loseCount > right.loseCount)
			{
				return 1;
			}
			if(left.loseCount < right.loseCount)
			{
				return -1;
			}
			
			return 0;
		}
		
		////////////////////////////////////////////////////////////
		// 순위 계산 룰 : 성적 정렬
		
		// 순위 계산 : 정렬을 위한 순위 계산 비교
		public static int CompareByGameRecordsEx(TeamRankInfo left, TeamRankInfo right)
		{
			int comp = CompareByGameRecords(left, right);
			
			if(0 != comp)
			{
				return comp;
			}

			if(left.sortID > right.sortID)
			{
				return 1;
			}
			else if(left.sortID < right.sortID)
			{
				return -1;
			}

			if(left.teamID < right.teamID)
			{
				return 1;
			}
			else if(left.teamID > right.teamID)
			{
				return -1;
			}

			return 0;
		}
		
		////////////////////////////////////////////////////////////
		// 순위 계산 룰 : 순위 정렬
		
		// 순위 계산 : 순위 오름차순 비교기
		public static int CompareByTeamRanking(TeamRankInfo left, TeamRankInfo right)
		{
			if(left.ranking > right.ranking)
			{
				return 1;
			}
			else if(left.ranking < right.ranking)
			{
				return -1;
			}

			return 0;
		}
		
		// 순위 계산 : 이전 순위 오름차순 비교기
		public static int CompareByPrevRanking(TeamRankInfo left, TeamRankInfo right)
		{
			if(left.prevRanking > right.prevRanking)
			{
				return 1;
			}
			else if(left.prevRanking < right.prevRanking)
			{
				return -1;
			}

			return 0;
		}		
		// TeamRankInfo End
	}
}
