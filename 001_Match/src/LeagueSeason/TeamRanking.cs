/*
 * Keeps a season's team standings. TeamRanking holds a flat list of TeamRankInfo and turns their
 * win/loss records into rank numbers and games-behind values. TeamRankingEx splits teams into
 * per-league or per-division RankGroup buckets, each with its own TeamRanking. Every ranking pass
 * re-sorts the shared list in place, so list order after a call follows the last comparer used.
 * ApplyRanking and ApplyUniqueRank move each team's current rank into prevRanking before writing
 * the new one, so calling them twice in a row overwrites the earlier previous rank. Adjust
 * renumbers both ranks without that shift.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LeagueSeason
{
	////////////////////////////////////////////////////////////////////////////////////
	// 팀정보
	//	시즌단위로 각 팀의 순위정보를 보관하는 장
	public class TeamRanking
	{
		////////////////////////////////////////////////////////////
		// TeamRanking : operation
		
		public TeamRanking(int capacity = 0)
		{
			teamRanks = new List<TeamRankInfo>(Mathf.Max(5, capacity));
		}
		
		// 팀순위 정보
		public List<TeamRankInfo> teamRanks { get; private set; }
		public int				  teamCount { get { return teamRanks.Count; } }

		// 팀정보 모두 삭제하기
		public void Clear()
		{
			teamRanks.Clear();
		}
		
		// 팀 정보 추가하기
		public void Add(TeamRankInfo team)
		{
			teamRanks.Add(team);
		}

		// 팀 정보 삭제하기
		public void Remove(TeamRankInfo team)
		{
			teamRanks.Remove(team);
		}
		
		// 해당 팀 정보 찾기
		public TeamRankInfo Find(int tID)
		{
			// Linear scan that returns the first entry with that teamID, or null if none is
			// present.
			foreach(TeamRankInfo teamRank in teamRanks)
			{
				if(tID == teamRank.teamID)
				{
					return teamRank;
				}
			}
			
			return null;
		}

		////////////////////////////////////////////////////////////
		
		// 팀정보 기반 순위 적용하기
		public bool ApplyRanking()
		{
			// An empty list returns false before teamRanks[0] is read below.
			if(0 >= teamRanks.Count)
			{
				return false;
			}
		
			// 1단계 팀정보에 순위를 부여하기 전에 비교를 통한 정렬을 수행한다.
			teamRanks.Sort(TeamRankInfo.CompareByGameRecordsEx);
			
			// rankNum counts every ranked team, while curRank is the shared rank of the current
			// tie group, giving 1,1,3 style numbering.
			int rankNum = 0;
			int curRank = 0;
			
			// Starting below any possible win rate forces the first ranked team to open a new tie
			// group.
			float curWinRate 	= -1f;
			int   curWinCount 	= 0;
			int	  curLoseCount	= 0;
			int   gameCount     = 0;

			// Games behind for every team, including unranked ones, is measured against whichever
			// team sorted first.
			var topRankTeam = teamRanks[0];
			
			// 2단계 정렬된 팀정보에 순위를 부여한다.
			foreach(TeamRankInfo teamRank in teamRanks)
			{
				gameCount = teamRank.winCount + teamRank.loseCount + teamRank.drawCount;
				
				// Teams with no games get rank -1 and do not advance rankNum, so they leave no gap
				// in the numbering of the others.
				if(0 >= gameCount)
				{
					// 경기를 안했을 때는 순위를 -1로 애플라이 한다.
					teamRank.ApplyTeamRanking(topRankTeam, -1);
					continue;
				}
				
				// 순위 증가
				++rankNum;
				
				// 공동순위 체크
				if(	curWinRate != teamRank.winRate ||
					curWinCount != teamRank.winCount ||
					curLoseCount != teamRank.loseCount)
				{
					// Example: A and B both 6-4 (.600), then C 5-5. A opens rank 1, B matches all
					// three values and shares 1, and C differs so it takes rankNum 3.
					curRank = rankNum;
					curWinRate = teamRank.winRate;
					curWinCount = teamRank.winCount;
					curLoseCount = teamRank.loseCount;
				}
				
				teamRank.ApplyTeamRanking(topRankTeam, curRank);
			}
			
			return true;
		}
		
		////////////////////////////////////////////////////////////
		
		// 팀정보 기반 유일순위 적용하기
		public bool ApplyUniqueRank()
		{
			if(0 >= teamRanks.Count)
			{
				return false;
			}

			// Uses the same order as ApplyRanking, but every team gets a distinct rank 1..n,
			// including teams with no games. The sortID and teamID tie-breaks in the comparer
			// decide the order among equal records.
			teamRanks.Sort(TeamRankInfo.CompareByGameRecordsEx);
			
			int rankNum = 0;

			var topRankTeam = teamRanks[0];
			
			foreach(TeamRankInfo teamRank in teamRanks)
			{
				teamRank.ApplyTeamRanking(topRankTeam, ++rankNum);
			}
			
			return true;
		}

		////////////////////////////////////////////////////////////
		
		// 팀정보 기반 승차 계산하기
		public bool ApplyGameBehind()
		{
			if(0 >= teamRanks.Count)
			{
				return false;
			}

			// Sorts by current ranking ascending so the first entry, the lowest rank value,
			// becomes the reference for games behind. The ranks themselves are not changed.
			teamRanks.Sort(TeamRankInfo.CompareByTeamRanking);
			
			var topRankTeam = teamRanks[0];
			
			foreach(TeamRankInfo teamRank in teamRanks)
			{
				// Example: top team 10-4 and this team 8-6 give ((10-8)+(6-4))/2 = 2.0 games
				// behind.
				teamRank.ApplyGameBehind(topRankTeam);
			}
			
			return true;
		}

		////////////////////////////////////////////////////////////
		
		// 팀정보들 조절하기
		public bool Adjust()
		{
			if(0 >= teamRanks.Count)
			{
				return false;
			}

			// First pass renumbers prevRanking with shared ties, so stored values 2,2,7 become
			// 1,1,3 and equal values stay equal.
			teamRanks.Sort(TeamRankInfo.CompareByPrevRanking);

			int rankNum = 0;
			int curRank = 0;
			// prevRank starts at 0, so teams whose stored value is 0 are given 0 until a different
			// value appears.
			int prevRank = 0;

			foreach(TeamRankInfo teamRank in teamRanks)
			{
				// 순위 증가
				++rankNum;
				
				// 공동순위 체크
				if(prevRank != teamRank.prevRanking)
				{
					curRank  = rankNum;
					prevRank = teamRank.prevRanking;
				}
				
				teamRank.ApplyPrevRanking(curRank);
			}
			
			//------------------------------------------------
			
			teamRanks.Sort(TeamRankInfo.CompareByTeamRanking);
			
			// Second pass does the same for ranking. It uses ApplyTeamRanking(int), so the
			// just-renumbered prevRanking is kept, and it recomputes games behind against the new
			// first team.
			rankNum = 0;
			curRank = 0;
			prevRank = 0;

			// 2단계 정렬된 팀정보에 순위를 부여한다.
			var topRankTeam = teamRanks[0];

			foreach(TeamRankInfo teamRank in teamRanks)
			{
				// 순위 증가
				++rankNum;
				
				// 공동순위 체크
				if(prevRank != teamRank.ranking)
				{
					curRank  = rankNum;
					prevRank = teamRank.ranking;
				}
				
				teamRank.ApplyTeamRanking(curRank);
				teamRank.ApplyGameBehind(topRankTeam);
			}
			
			return true;
		}

		// TeamRanking End
	}

	
	////////////////////////////////////////////////////////////////////////////////////
	// 리그순위 팀정보
	//	리그 단위로 팀들의 순위정보를 보관하는 장
	public class TeamRankingEx
	{
		////////////////////////////////////////////////////////////
		// TeamRankingEx : operation
		
		public TeamRankingEx(int capacity = 0)
		{
			groupList = new List<RankGroup>(Mathf.Max(1, capacity));
		}
		
		public List<RankGroup> groupList { get; private set; }

		// 팀정보 모두 삭제하기
		public void Clear()
		{
			groupList.Clear();
		}
		
		// 팀 정보 추가하기
		public void Add(TeamRankInfo team, int capacity = 0, bool isDivisionRank = false)
		{
			// Lookup uses the team's own division, and a group stored with division 0 matches any
			// division of its league.
			RankGroup group = Find(team.league, team.division);
			
			if(null == group)
			{
				// Without isDivisionRank the new group gets division 0, so later teams of that
				// league join it whatever their division. With it, each division gets its own
				// group.
				group = new RankGroup(team.league, isDivisionRank ? team.division : 0, capacity);
				groupList.Add(group);
			}
			
			if(null != group)
			{
				group.teamRanking.Add(team);
			}
		}

		// 팀 정보 삭제하기
		public void Remove(TeamRankInfo team)
		{
			// Nothing happens when no group matches, and a group emptied here stays in groupList.
			RankGroup group = Find(team.league, team.division);
			
			if(null != group)
			{
				group.teamRanking.Remove(team);
			}
		}

		// 리그정보 찾기
		public RankGroup Find(int league, int division = 0)
		{
			for(int i = 0; i < groupList.Count; ++i)
			{
				RankGroup group = groupList[i];
				
				if(group.league == league)
				{
					// Division 0 marks a league-wide group, and the first matching group in list
					// order is returned.
					if(0 == group.division || group.division == division)
					{
						return group;
					}
				}
			}
			
			return null;
		}
		
		// 해당 리그의 순위정보 찾기
		public TeamRanking GetRanking(int league, int division = 0)
		{
			RankGroup group = Find(league, division);
			
			return (null != group) ? group.teamRanking : null;
		}
		
		// 해당 팀의 순위정보 읽기
		public TeamRankInfo GetTeamRankInfo(int teamTID, int league, int division = 0)
		{
			TeamRanking ranking = GetRanking(league, division);
			
			return (null != ranking) ? ranking.Find(teamTID) : null;
		}
		
		//------------------------------------------------
		
		// 순위 적용하기
		public void ApplyRanking()
		{
			for(int i = 0; i < groupList.Count; ++i)
			{
				// Each group is ranked on its own, and the false result from an empty group is
				// ignored.
				groupList[i].teamRanking.ApplyRanking();
			}
		}

		// 유일 순위 적용하기
		public void ApplyUniqueRank()
		{
			for(int i = 0; i < groupList.Count; ++i)
			{
				groupList[i].teamRanking.ApplyUniqueRank();
			}
		}

		// 승차 적용하기
		public void ApplyGameBehind()
		{
			for(int i = 0; i < groupList.Count; ++i)
			{
				groupList[i].teamRanking.ApplyGameBehind();
			}
		}

		////////////////////////////////////////////////////////////
		// TeamRankingEx : group
		
		// 팀정보 그룹
		public class RankGroup
		{
			public RankGroup(int league, int division, int capacity = 0)
			{
				this.league = league;
				this.division = division;
				teamRanking = new TeamRanking(Mathf.Max(5, capacity));
			}
			
			public int league { get; private set; }
			public int division { get; private set; }
			public TeamRanking teamRanking { get; private set; }
		}

		// TeamRankingEx End
	}
}
