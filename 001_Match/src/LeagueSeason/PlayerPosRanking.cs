/*
 * Builds per-position point lists from the teams' regular season records using a point calculator,
 * and picks one game's MVP from the two team records. Init must supply the team manager before
 * RefreshPlayerPosRanking, which otherwise leaves posInfos empty; each refresh rebuilds the lists
 * from scratch.
 */
using System.Collections.Generic;
using Match;

namespace LeagueSeason
{
	/// <summary>
	/// 포지션별 선수 포인트 순위 (올스타 선발, 경기 MVP).
	/// </summary>
	public class PlayerPosRanking
	{
		public PlayerPosRanking(IPosPointCalculator calculator, int league)
		{
			this.calculator = calculator;
			this.league = league;
			posInfos = new List<PlayerPosInfo>();
		}

		public IPosPointCalculator calculator { get; private set; }
		public int league { get; private set; }					//!< 0 이면 전체 리그.
		public TeamManager teamMgr { get; private set; }
		public List<PlayerPosInfo> posInfos { get; private set; }

		//!< 유저 팀이 들어있는 순위인가.
		public bool isUser
		{
			// True when a team manager is set and its GetUserTeam returns a team.
			get { return (null != teamMgr) && (null != teamMgr.GetUserTeam()); }
		}

		public void Init(TeamManager teamMgr)
		{
			this.teamMgr = teamMgr;
			posInfos.Clear();
		}

		public PlayerPosInfo FindPlayerPosInfo(PlayerPosition position)
		{
			foreach (PlayerPosInfo info in posInfos)
			{
				if (info.position == position)
					return info;
			}
			return null;
		}

		//!< 팀들의 시즌 기록으로 포지션별 순위를 다시 만든다.
		public void RefreshPlayerPosRanking(bool isRegulation, bool isSort)
		{
			posInfos.Clear();
			if (null == teamMgr)
				return;

			foreach (Team team in teamMgr.teams)
			{
				// A league of 0 or less skips this filter, so every team is counted.
				if (0 < league && team.league != league)
					continue;

				foreach (BatterRecord record in team.recordInfo.batterRecords)
				{
					if (isRegulation && !Utility.IsRegulation(record, team.gameCount))
						continue;
					// Without a calculator every point is 0, so the lists still hold records but
					// the sort has nothing to order.
					int point = (null != calculator) ? calculator.GetFielderAwardPoint(record) : 0;
					GetPlayerPosInfo((PlayerPosition)record.position).players.Add(new PlayerPoint(record, point));
				}

				foreach (PitcherRecord record in team.recordInfo.pitcherRecords)
				{
					if (isRegulation && !Utility.IsRegulation(record, team.gameCount))
						continue;
					PlayerPosition position = (PlayerPosition)record.position;
					int point = 0;
					// SP records use the starter formula and every other pitcher position the
					// reliever formula.
					if (null != calculator)
						point = (PlayerPosition.SP == position) ? calculator.GetStarterAwardPoint(record) : calculator.GetRelieferAwardPoint(record);
					GetPlayerPosInfo(position).players.Add(new PlayerPoint(record, point));
				}
			}

			if (isSort)
			{
				foreach (PlayerPosInfo info in posInfos)
					info.players.Sort(PlayerPoint.CompareByPoint);
			}
		}

		/// <summary>
		/// posInfos gets one entry per position in the order positions are first met, not in enum
		/// order.
		/// </summary>
		PlayerPosInfo GetPlayerPosInfo(PlayerPosition position)
		{
			PlayerPosInfo info = FindPlayerPosInfo(position);
			if (null == info)
			{
				info = new PlayerPosInfo(position);
				posInfos.Add(info);
			}
			return info;
		}

		//!< 한 경기의 MVP : 양 팀 기록 중 경기 포인트가 가장 높은 선수. 없으면 null.
		public static PlayerPoint GetMatchMVP(GameResult gameResult, IPosPointCalculator calculator)
		{
			if (null == gameResult || null == calculator)
				return null;

			PlayerPoint mvp = null;
			// A missing team record is skipped, so one side alone can still give an MVP.
			TeamRecord[] teamRecords = { gameResult.awayTeamRecord, gameResult.homeTeamRecord };
			foreach (TeamRecord teamRecord in teamRecords)
			{
				if (null == teamRecord)
					continue;
				foreach (BatterRecord record in teamRecord.batterRecords)
				{
					int point = calculator.GetGamePlayPoint(record);
					// The strict less-than keeps the first player found on a tie; records are
					// scanned as away batters, away pitchers, home batters, home pitchers, so a
					// 40-point away batter beats a 40-point home pitcher.
					if (null == mvp || mvp.point < point)
						mvp = new PlayerPoint(record, point);
				}
				foreach (PitcherRecord record in teamRecord.pitcherRecords)
				{
					int point = calculator.GetGamePlayPoint(record);
					if (null == mvp || mvp.point < point)
						mvp = new PlayerPoint(record, point);
				}
			}
			return mvp;
		}
	}
}
