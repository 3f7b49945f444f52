/*
 * Builds batter and pitcher records by hand and checks who wins. The first test finds a game's MVP
 * across both teams; the second finds each season award from two teams' season records after the
 * schedule manager refreshes them. The records give each award a clear leader, and they are set so
 * that rate leaders with too few at-bats or outs are passed over.
 */
using System.Collections.Generic;
using System.Linq;
using LeagueSeason;
using Xunit;

// The league's and My Club season's player points: a game's MVP by the schedule manager's calculator, and the
// season's award players that R_SEASON_REWARD sends (GatherAwardPlayers(…, 1))
public class SeasonAwardTests
{
	/// <summary>
	/// The card number fills both of BatterRecord's first two arguments; any counts not passed keep
	/// whatever value the record starts with.
	/// </summary>
	static BatterRecord Batter(int card, int team, Match.PlayerPosition position, int bat, int hit1, int homerun, int rbi, int runs)
	{
		BatterRecord record = new BatterRecord(card, card, team);
		record.SetBaseInfo((int)position);
		record.SetRecord(BatterRecord.Type.Bat, bat);
		record.SetRecord(BatterRecord.Type.Hit1, hit1);
		record.SetRecord(BatterRecord.Type.Homerun, homerun);
		record.SetRecord(BatterRecord.Type.RBI, rbi);
		record.SetRecord(BatterRecord.Type.Runs, runs);
		return record;
	}

	/// <summary>
	/// Every pitcher is given one game. Outs are thirds of an inning, so 27 outs is nine innings.
	/// </summary>
	static PitcherRecord Pitcher(int card, int team, Match.PlayerPosition position, int outs, int strikeOut, int hit, int er, int win, int save)
	{
		PitcherRecord record = new PitcherRecord(card, card, team);
		record.SetBaseInfo((int)position);
		record.SetRecord(PitcherRecord.Type.Game, 1);
		record.SetRecord(PitcherRecord.Type.Outs, outs);
		record.SetRecord(PitcherRecord.Type.PStrikeOut, strikeOut);
		record.SetRecord(PitcherRecord.Type.PHit, hit);
		record.SetRecord(PitcherRecord.Type.ER, er);
		record.SetRecord(PitcherRecord.Type.Win, win);
		record.SetRecord(PitcherRecord.Type.Save, save);
		return record;
	}

	[Fact]
	public void AGamesMvpIsItsBestPerformerByTheSchedulesCalculator()
	{
		TeamRecord away = new TeamRecord(1, 1, false), home = new TeamRecord(2, 2, false);
		away.batterRecords.Add(Batter(11, 1, Match.PlayerPosition.C, 4, 1, 0, 0, 0));				// a single
		BatterRecord slugger = Batter(12, 1, Match.PlayerPosition.RF, 4, 0, 2, 4, 2);				// two home runs, 4 RBI
		away.batterRecords.Add(slugger);
		away.pitcherRecords.Add(Pitcher(13, 1, Match.PlayerPosition.SP, 18, 5, 6, 3, 1, 0));		// the winner, 6 innings, 3 ER
		home.batterRecords.Add(Batter(21, 2, Match.PlayerPosition.SS, 4, 2, 0, 1, 1));
		home.pitcherRecords.Add(Pitcher(23, 2, Match.PlayerPosition.SP, 24, 6, 8, 6, 0, 0));
		Match.GameResult game = new Match.GameResult { awayTeamRecord = away, homeTeamRecord = home };

		PlayerPoint mvp = PlayerPosRanking.GetMatchMVP(game, new ScheduleManager().posPointCalculator);
		Assert.Same(slugger, mvp.record);

		// Adding a stronger pitching line on the home side moves the MVP to card 24. So the
		// calculator weighs pitching against the slugger's hitting, and it looks across both
		// teams.
		home.pitcherRecords.Add(Pitcher(24, 2, Match.PlayerPosition.SP, 27, 12, 1, 0, 1, 0));		// a one-hit shutout with 12 strike-outs
		Assert.Equal(24, PlayerPosRanking.GetMatchMVP(game, new ScheduleManager().posPointCalculator).record.cardTID);
	}

	[Fact]
	public void TheSeasonsAwardPlayersAreTheLeadersOfItsRecords()
	{
		TeamManager teams = new TeamManager();
		teams.AddTeam(new Team(901, 0, 0, true));
		teams.AddTeam(new Team(902, 0, 0, false));
		foreach (Team team in teams.teams)
		{
			team.rankInfo.ApplyGameResult(0);															// a season of 2 games
			team.rankInfo.ApplyGameResult(0);
			team.SetGameCountFromRankInfo();
		}
		TeamRecordInfo a = teams.FindTeam(901).recordInfo, b = teams.FindTeam(902).recordInfo;
		a.batterRecords.Add(Batter(11, 901, Match.PlayerPosition.C, 8, 0, 3, 6, 3));				// the home-run and RBI leader
		a.batterRecords.Add(Batter(12, 901, Match.PlayerPosition.SS, 8, 4, 0, 0, 1));				// .500
		b.batterRecords.Add(Batter(21, 902, Match.PlayerPosition.C, 8, 2, 0, 1, 0));
		b.batterRecords.Add(Batter(22, 902, Match.PlayerPosition.CF, 2, 2, 0, 0, 0));				// 1.000, but 2 at-bats in 2 games
		// Card 13 gives up 1 earned run in 27 outs (9 innings), an ERA of 1.00. Card 23 gives up 5
		// in 30 outs (10 innings), an ERA of 4.50, yet leads in innings (30 outs to 27) and in
		// strike-outs (12 to 10).
		a.pitcherRecords.Add(Pitcher(13, 901, Match.PlayerPosition.SP, 27, 10, 5, 1, 2, 0));			// ERA 1.00, 2 wins
		b.pitcherRecords.Add(Pitcher(23, 902, Match.PlayerPosition.SP, 30, 12, 9, 5, 0, 0));			// the most innings and strike-outs
		b.pitcherRecords.Add(Pitcher(24, 902, Match.PlayerPosition.CP, 2, 1, 0, 0, 0, 0));			// ERA 0.00, but 2 outs
		ScheduleManager sMgr = new ScheduleManager(teams);
		sMgr.Start(901, 1);

		Assert.True(sMgr.RefreshAwardPlayers(true));
		List<PlayerAwardInfo> awards;
		Assert.True(sMgr.playerAwardMgr.GatherAwardPlayers(out awards, 1));
		// ToDictionary throws on a repeated key, so this also checks that each award type appears
		// at most once.
		Dictionary<PlayerAwardType, int> winners = awards.ToDictionary(w => w.type, w => w.cardTID);
		Assert.Equal(11, winners[PlayerAwardType.Batter_Homerun]);
		Assert.Equal(11, winners[PlayerAwardType.Batter_RBI]);
		// Card 12's 4 hits in 8 at-bats (.500) beat card 22's 2 in 2, so the average award needs
		// more at-bats than card 22 has.
		Assert.Equal(12, winners[PlayerAwardType.Batter_AVG]);
		Assert.Equal(13, winners[PlayerAwardType.Pitcher_ERA]);
		Assert.Equal(13, winners[PlayerAwardType.Pitcher_Win]);
		Assert.Equal(23, winners[PlayerAwardType.Pitcher_Innings]);
		Assert.Equal(23, winners[PlayerAwardType.Pitcher_SO]);
		// The two catchers are compared, and card 11's three home runs and 6 RBI beat card 21's
		// line.
		Assert.Equal(11, winners[PlayerAwardType.Golden_C]);
		Assert.Equal(11, winners[PlayerAwardType.Season_MVP]);
		Assert.False(winners.ContainsKey(PlayerAwardType.Pitcher_Save));							// nobody saved a game
		Assert.Equal(902, awards.Single(w => w.type == PlayerAwardType.Pitcher_SO).teamTID);
		Assert.All(awards, w => Assert.Equal(1, w.ranking));
	}
}
