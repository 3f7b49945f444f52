/*
 * Runs a season for one user team: it keeps the schedule info, teams, pennant race and postseason,
 * starts rounds, simulates and scores the non-user games, updates rankings and series results, and
 * computes season awards. Start must come before RefreshAwardPlayers, which checks isValid. Within
 * a round, Finish applies the user's game, Simul plays the rest and Result closes the round, and
 * the current series type decides whether the pennant race or the postseason MatchPlaying is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LeagueSeason
{
	/// <summary>
	/// 시즌 일정 진행 : 페넌트레이스, 포스트시즌, 경기 시작/결과와 플레이 방식.
	/// 리그와 마이클럽 시즌이 함께 쓴다.
	/// </summary>
	public class ScheduleManager
	{
		public ScheduleManager() : this(new TeamManager())
		{
		}

		public ScheduleManager(TeamManager teamMgr, Match.GameMode gameMode = Match.GameMode.League)
		{
			this.teamMgr = teamMgr;
			matchDataMgr = new Match.DataManager(gameMode);
			scheduleInfo = new ScheduleInfo();
			pennantRace = new PennantRace();
			postSeason = new PostSeason();
			teamRanking = new TeamRankingEx();
			scheduleMaker = new ScheduleMaker();
			posPointCalculator = new PosPointCalculator();
			playType = Match.PlayType.Play;
			playTypeBegin = Match.PlayType.Play;
			playStyle = Match.PlayStyle.All;
			// Starts at 9 with passInning 0, the same values ApplyPlayType gives when begin and
			// type match.
			playInning = 9;
		}

		public TeamManager teamMgr { get; private set; }
		public Match.DataManager matchDataMgr { get; private set; }
		public ScheduleInfo scheduleInfo { get; private set; }
		public PennantRace pennantRace { get; private set; }
		public PostSeason postSeason { get; private set; }
		public TeamRankingEx teamRanking { get; private set; }
		public PlayerAwardManager playerAwardMgr { get; private set; } = new PlayerAwardManager();	//!< 선수 수상 내역
		public IScheduler scheduleMaker { get; private set; }				//!< 일정 생성기.
		public IPosPointCalculator posPointCalculator { get; private set; }	//!< 포지션 포인트 계산기.

		public bool isValid { get; private set; }
		public bool isQuickPlay { get; private set; }
		public MatchState matchState { get; private set; }

		public Match.PlayType playTypeBegin { get; private set; }
		public Match.PlayType playType { get; private set; }
		public Match.PlayStyle playStyle { get; private set; }
		public int playInning { get; private set; }		//!< PlayTypeSettingTBL TID.
		public int passInning { get; private set; }		//!< 건너뛴 이닝 수.

		public SeriesType seriesType { get { return scheduleInfo.seriesType; } }
		public int roundNumber { get { return scheduleInfo.roundNumber; } }
		public int level { get { return scheduleInfo.level; } }
		public int userTeamTID { get { return scheduleInfo.userTeamTID; } }
		public Team userTeam { get { return teamMgr.FindTeam(userTeamTID); } }
		public int maxTeamCount { get { return teamMgr.teamCount; } }
		public bool isPennantRace
		{
			// PennantResult also counts as pennant race, so its rounds still use the pennant
			// MatchPlaying and the team ranking.
			get { return SeriesType.PennantRace == seriesType || SeriesType.PennantResult == seriesType; }
		}

		MatchPlaying matchPlaying
		{
			// Switches with seriesType, so changing the series through Reset or Set also changes
			// which round state every match method reads.
			get { return isPennantRace ? pennantRace.matchPlaying : postSeason.matchPlaying; }
		}

		//////////////////////////////////////////////////////////////////////////
		// 시즌 진행

		public void Start(int userTeamTID, int level, bool isQuickPlay = false)
		{
			// Wipes the schedule info, pennant race and postseason before storing the new team and
			// level; ScheduleInfo.Clear also drops the all-star team and any pending series.
			scheduleInfo.Clear();
			scheduleInfo.Start(userTeamTID, level);
			pennantRace.Clear();
			postSeason.Clear();
			this.isQuickPlay = isQuickPlay;
			matchState = MatchState.Waiting;
			isValid = true;
		}

		public void Set(SeriesType type, int level, int round)
		{
			// Unlike Reset, this changes the level and leaves matchState as it is.
			scheduleInfo.SetLevel(level);
			scheduleInfo.Reset(type, round);
		}

		public void Reset(SeriesType type, int round = 1, MatchState state = MatchState.Waiting)
		{
			scheduleInfo.Reset(type, round);
			matchState = state;
		}

		//!< 다음 진행(시리즈, 라운드) : 지금 진행은 결과를 본 뒤 LeagueScene.OnNextRound 가 넘긴다. 경기 결과가 아니면(보상, 시뮬레이션) 경기는 대기.
		public void Next(SeriesType type, int round, bool isResult = true)
		{
			scheduleInfo.SetNext(type, round);
			// Only non-result advances put the match state back to Waiting; after a game result
			// the current state is kept.
			if (!isResult)
				matchState = MatchState.Waiting;
		}

		public void Result(int matchResult)
		{
			scheduleInfo.SetResult(matchResult);
		}

		public void Result(int matchResult, int round, bool isPostSeason)
		{
			scheduleInfo.SetResult(matchResult, isPostSeason);
			// A round of 0 or less keeps the pending round; a positive one replaces it within the
			// pending series type.
			if (0 < round)
				scheduleInfo.SetNext(scheduleInfo.nextSeriesType, round);
		}

		public void SetHRDerby(int index)
		{
			scheduleInfo.SetHRDerby(index);
		}

		public void SetAllStar(int index)
		{
			scheduleInfo.SetAllStar(index);
		}

		public void SetUserAllStarTeamID(int teamTID)
		{
			scheduleInfo.SetUserAllStarTeamID(teamTID);
		}

		public bool IsUserTeam(int teamTID)
		{
			return scheduleInfo.IsUserTeam(teamTID);
		}

		//!< 팀 기록을 비우고 순위표를 다시 만든다. (팀 정보를 받은 뒤)
		public void InitSeasonTeamRecords()
		{
			// Refills the ranking with every team's rank info after both regular season and
			// postseason records are reset, then ranks them once.
			teamRanking.Clear();
			foreach (Team team in teamMgr.teams)
			{
				team.recordInfo.Reset();
				team.recordInfoPS.Reset();
				teamRanking.Add(team.rankInfo);
			}
			teamRanking.ApplyRanking();
		}

		//!< 시즌 기록으로 선수 수상 (1위) : 포지션별 골든글러브 (규정 기록, 수상 포인트), 타격/투수 부문 1위, 최고 타자/투수 (경기 포인트 합)와 시즌 MVP.
		public bool RefreshAwardPlayers(bool isForce)
		{
			// Start must have run; otherwise no awards are computed.
			if (!isValid)
				return false;
			if (isForce)
				teamRanking.ApplyRanking();

			// Earlier awards are dropped first, so each call yields a fresh set.
			playerAwardMgr.Clear();
			PlayerPosRanking posRanking = new PlayerPosRanking(posPointCalculator, 0);
			posRanking.Init(teamMgr);
			// Only regulation-qualified regular season records enter, and the lists are sorted so
			// players[0] is each position's top.
			posRanking.RefreshPlayerPosRanking(true, true);
			Dictionary<PlayerAwardType, PlayerPoint> golden = new Dictionary<PlayerAwardType, PlayerPoint>();
			foreach (PlayerPosInfo info in posRanking.posInfos)
			{
				// Positions above CP in enum value get no golden glove; the other field positions
				// map onto award types by their enum value, so the two enums must stay aligned.
				if (0 == info.players.Count || Match.PlayerPosition.CP < info.position)
					continue;
				// 투수(선발, 중계, 마무리)는 하나의 골든글러브 : 포인트가 높은 쪽
				PlayerAwardType type = (Match.PlayerPosition.DH == info.position) ? PlayerAwardType.Golden_DH
					: (Match.PlayerPosition.SP <= info.position) ? PlayerAwardType.Golden_P : (PlayerAwardType)info.position;
				PlayerPoint held;
				// A tie keeps the pitcher position met earlier in posInfos; a later one replaces
				// it only with strictly more points.
				if (!golden.TryGetValue(type, out held) || held.point < info.players[0].point)
					golden[type] = info.players[0];
			}
			foreach (KeyValuePair<PlayerAwardType, PlayerPoint> pair in golden)
				playerAwardMgr.Add(new PlayerAwardInfo(pair.Key, pair.Value.record, 1, pair.Value.point));

			List<BatterRecord> batters = new List<BatterRecord>();
			List<PitcherRecord> pitchers = new List<PitcherRecord>();
			// Leaders and best players use every team's regular season records, with no league
			// filter.
			foreach (Team team in teamMgr.teams)
			{
				batters.AddRange(team.recordInfo.batterRecords);
				pitchers.AddRange(team.recordInfo.pitcherRecords);
			}
			// Rate stats (AVG, OBP, SLG, WHIP, ERA) require regulation; counting stats do not.
			AddRecordLeader(PlayerAwardType.Batter_AVG, batters, UnitEnum.PlayerRecord.B_AVG, true);
			AddRecordLeader(PlayerAwardType.Batter_Hits, batters, UnitEnum.PlayerRecord.B_HIT, false);
			AddRecordLeader(PlayerAwardType.Batter_Homerun, batters, UnitEnum.PlayerRecord.B_Homerun, false);
			AddRecordLeader(PlayerAwardType.Batter_Steal, batters, UnitEnum.PlayerRecord.B_StealSuccess, false);
			AddRecordLeader(PlayerAwardType.Batter_RBI, batters, UnitEnum.PlayerRecord.B_RBI, false);
			AddRecordLeader(PlayerAwardType.Batter_Runs, batters, UnitEnum.PlayerRecord.B_Runs, false);
			AddRecordLeader(PlayerAwardType.Batter_OBP, batters, UnitEnum.PlayerRecord.B_OBP, true);
			AddRecordLeader(PlayerAwardType.Batter_SLG, batters, UnitEnum.PlayerRecord.B_SLG, true);
			AddRecordLeader(PlayerAwardType.Pitcher_Win, pitchers, UnitEnum.PlayerRecord.P_Win, false);
			AddRecordLeader(PlayerAwardType.Pitcher_Save, pitchers, UnitEnum.PlayerRecord.P_Save, false);
			// WHIP and ERA take the lowest value.
			AddRecordLeader(PlayerAwardType.Pitcher_WHIP, pitchers, UnitEnum.PlayerRecord.P_WHIP, true, false);
			AddRecordLeader(PlayerAwardType.Pitcher_Innings, pitchers, UnitEnum.PlayerRecord.P_Outs, false);
			AddRecordLeader(PlayerAwardType.Pitcher_SO, pitchers, UnitEnum.PlayerRecord.P_PStrikeOut, false);
			AddRecordLeader(PlayerAwardType.Pitcher_ERA, pitchers, UnitEnum.PlayerRecord.P_ERA, true, false);
			AddRecordLeader(PlayerAwardType.Pitcher_Hold, pitchers, UnitEnum.PlayerRecord.P_Hold, false);

			// The method group binds to the BatterRecord or PitcherRecord overload of
			// GetGamePlayPoint by the list's element type.
			PlayerPoint bestBatter = GetBestPlayer(batters, posPointCalculator.GetGamePlayPoint);
			PlayerPoint bestPitcher = GetBestPlayer(pitchers, posPointCalculator.GetGamePlayPoint);
			if (null != bestBatter)
				playerAwardMgr.Add(new PlayerAwardInfo(PlayerAwardType.Best_Batter, bestBatter.record, 1, bestBatter.point));
			if (null != bestPitcher)
				playerAwardMgr.Add(new PlayerAwardInfo(PlayerAwardType.Best_Pitcher, bestPitcher.record, 1, bestPitcher.point));
			// The pitcher is MVP only with strictly more points: a batter and a pitcher at 120
			// each give the batter, and when only one of them exists that one wins.
			PlayerPoint mvp = (null == bestPitcher || (null != bestBatter && bestPitcher.point <= bestBatter.point)) ? bestBatter : bestPitcher;
			if (null != mvp)
				playerAwardMgr.Add(new PlayerAwardInfo(PlayerAwardType.Season_MVP, mvp.record, 1, mvp.point));
			return true;
		}

		//!< 부문 1위 (isDescending 이면 높은 기록, 아니면 낮은 기록). 많을수록 좋은 기록이 아무도 없으면(0) 수상자가 없다.
		void AddRecordLeader<T>(PlayerAwardType type, List<T> records, UnitEnum.PlayerRecord recType, bool isRegulation, bool isDescending = true) where T : IRecord
		{
			IRecord leader = null;
			// The first qualifying record always becomes leader, so this starting 0 never wins by
			// itself.
			float best = 0;
			foreach (T record in records)
			{
				Team team = teamMgr.FindTeam(record.teamTID);
				// With isRegulation, a record whose team isn't found is skipped.
				if (isRegulation && (null == team || !Utility.IsRegulation(record, team.gameCount)))
					continue;
				float value = Manage.Record.Utility.GetRecordValue(recType, record);
				// Strict comparisons keep the earlier record on ties, so of two 30-homer hitters
				// the one first in the list leads.
				if (null == leader || (isDescending ? best < value : value < best))
				{
					leader = record;
					best = value;
				}
			}
			// For a descending stat a best of 0 or less gives no award; an ascending stat has no
			// such floor, so a 0.00 ERA can win.
			if (null != leader && (!isDescending || 0 < best))
				playerAwardMgr.Add(new PlayerAwardInfo(type, leader, 1));
		}

		/// <summary>
		/// Returns null for an empty list; ties keep the first record.
		/// </summary>
		static PlayerPoint GetBestPlayer<T>(List<T> records, Func<T, int> getPoint) where T : IRecord
		{
			PlayerPoint best = null;
			foreach (T record in records)
			{
				int point = getPoint(record);
				if (null == best || best.point < point)
					best = new PlayerPoint(record, point);
			}
			return best;
		}

		//////////////////////////////////////////////////////////////////////////
		// 라운드 / 시리즈

		//!< 페넌트레이스 일정은 팀 정보를 받은 뒤 처음 라운드를 진행할 때 만든다.
		public bool ApplyNextRound()
		{
			if (isPennantRace)
				return (pennantRace.isValid || pennantRace.Initialize(this)) && pennantRace.ApplyNextRound(this);
			// Postseason rounds need ApplyPostSeason to have succeeded, and they use the current
			// series and round.
			return postSeason.isValid && postSeason.ApplyNextRound(seriesType, roundNumber);
		}

		//!< 포스트시즌 대진을 만들고 가장 낮은 시리즈의 경기 일정을 만든다.
		public bool ApplyPostSeason()
		{
			if (!postSeason.Initialize(this))
				return false;
			// schedules[0] is the lowest series, the first one the maker adds; a successful
			// Initialize always adds at least one.
			return postSeason.ApplyNextSeries(this, postSeason.schedules[0].seriesType);
		}

		public bool ApplyNextSeries(SeriesType type)
		{
			return postSeason.ApplyNextSeries(this, type);
		}

		public MatchSchedule GetMatchSchedule(SeriesType type, int index)
		{
			// Pennant types ignore index; for the postseason, index counts from 1.
			if (SeriesType.PennantRace == type || SeriesType.PennantResult == type)
				return pennantRace.matchSchedule;
			return postSeason.GetMatchSchedule(type, index);
		}

		public MatchPlay GetUserMatchPlay()
		{
			MatchPlaying playing = matchPlaying;
			if (null == playing || null == playing.roundMatches)
				return null;
			MatchPlay play = playing.FindMatchPlayByTeamID(userTeamTID);
			// Falls back to the user's all-star team when the regular team has no game in the
			// round.
			if (null == play && 0 < scheduleInfo.userAllStarTeamTID)
				play = playing.FindMatchPlayByTeamID(scheduleInfo.userAllStarTeamTID);
			return play;
		}

		public int GetMatchNo()
		{
			MatchPlay play = GetUserMatchPlay();
			// 0 means the user has no game in the current round.
			return (null != play) ? play.gameNo : 0;
		}

		public int GetMatchPlayNo()
		{
			return pennantRace.isValid ? pennantRace.GetMatchPlayNo(userTeamTID) : 0;
		}

		//////////////////////////////////////////////////////////////////////////
		// 경기

		public void ApplyPlayType(Match.PlayType begin, Match.PlayType type, Match.PlayStyle style = Match.PlayStyle.All)
		{
			playTypeBegin = begin;
			playType = type;
			playStyle = style;
			// Quick play follows the current type, not the begin type.
			isQuickPlay = (Match.PlayType.Quick == type);
			// 시작과 다른 방식으로 바뀌었으면 마지막 4이닝만 진행한다.
			playInning = (begin == type) ? 9 : 4;
			passInning = (begin == type) ? 0 : 5;
		}

		//!< 경기 상태 : Playing 유저 경기 시작(서버가 준 경기), Finish 유저 경기 결과, Simul 라운드의 남은 경기 시뮬레이션,
		//!< Result 라운드 결과(순위, 포스트시즌 시리즈 승패).
		public void OnMatchState(MatchState state)
		{
			// The state is stored even when no round is running, in which case nothing else
			// happens.
			matchState = state;
			MatchPlaying playing = matchPlaying;
			if (null == playing || null == playing.roundMatches)
				return;

			switch (state)
			{
				case MatchState.Finish:
					playing.ApplyMatchResult(matchDataMgr, isPennantRace, posPointCalculator);
					break;
				case MatchState.Simul:
					// Plays the round's unplayed games one by one until the round ends; a failed
					// start or result stops the loop and leaves the round open.
					while (!playing.IsRoundEnd())
					{
						if (!playing.ApplyMatchStart(matchDataMgr, scheduleInfo, teamMgr))
							break;
						matchDataMgr.SetModuleType(Match.PlayModuleType.None);
						Utility.ApplySimulation(matchDataMgr);
						if (!playing.ApplyMatchResult(matchDataMgr, false, posPointCalculator))	// 라운드의 MVP 는 유저 경기의 것
							break;
					}
					break;
				case MatchState.Result:
					// Result does nothing until every game of the round is over.
					if (playing.IsRoundEnd())
					{
						playing.ApplyRoundResult(teamMgr, isPennantRace);
						// In the pennant race the round updates the team ranking; in the
						// postseason each series of the current type is recounted, and
						// RefreshSeries may add games after a draw so the series stays open.
						if (isPennantRace)
							playing.ApplyRoundRanking(teamRanking);
						else
							foreach (PostSeasonSchedule series in postSeason.schedules)
								if (series.seriesType == seriesType)
									series.RefreshSeries(this);
					}
					break;
			}
		}
	}
}
