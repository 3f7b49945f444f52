extern alias StandIn;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LeagueSeason;
using Net;
using UnityEngine.StandIn;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;

// The league with the server stand-in in-process on a free port and its replies (stubs/GameServer/replies), and the
// season's schedule maker
public class LeagueTests : IDisposable
{
	/// <summary>
	/// A unique folder per instance; xUnit builds a new instance for each fact, so facts never
	/// share reply files.
	/// </summary>
	readonly string replies = Path.Combine(Path.GetTempPath(), "league-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Set by EnterLeague; stays null in the schedule-maker fact, which never starts a server.
	/// </summary>
	GameServer server;

	public void Dispose()
	{
		EndServers(replies, new[] { SERVER_TYPE.GSERVER }, server);
	}

	//-- a new league on the game server stand-in, the client connected to it and in the league scene
	LeagueScene EnterLeague()
	{
		Host.Reset();
		CopyReplies(StandInFolder("replies"), replies);
		server = StartServer(replies);
		return EnterScene<LeagueScene>(server.port, SceneType.LeagueScene, TestApp.NewSingleton<LeagueManager>, 10f);	// no league yet
	}

	//-- level, team and sponsor chosen by their buttons: the league starts, loads and arrives in the lobby with its schedule
	LeagueScene StartNewLeague()
	{
		LeagueScene scene = EnterLeague();
		Click("prefabItem(Clone)", 2);																// the second level
		Click("button_Next");
		Click("button_SelectTeam");
		Click("button_SelectSponser");
		// On failure, the message lists the protocols the server received, which shows how far the
		// start sequence got.
		Assert.True(RunUntil(() => scene.sceneMgr.currentScene == LeagueSubScene.Type.Lobby, 10f), string.Join(",", server.received.Select(r => r.protocol)));
		return scene;
	}

	[Fact]
	public void ANewLeagueStartsLoadsAndShowsItsScheduleAndStandingsInTheLobby()
	{
		StartNewLeague();

		int[] sent = server.received.Select(r => r.protocol).ToArray();
		// The client must send exactly these four requests and in this order: the start, then the
		// info, team and record loads.
		Assert.Equal(new[] { PROTOCOL_TYPE.R_LEAGUE_START, PROTOCOL_TYPE.R_LEAGUE_INFO, PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM, PROTOCOL_TYPE.R_LEAGUE_INFO_RECORD }.Select(p => (int)p), sent);
		byte[] start = server.received.First().body;
		Assert.Equal(2, start[1]);																	// the level chosen
		Assert.Equal(4, start[6]);																	// the league's teams, the user's first
		// Bytes 2 to 5 of the start body hold 201801, the same id the match data later shows as
		// the user's away team.
		Assert.Equal(201801, BitConverter.ToInt32(start, 2));
		Assert.Equal(6, Text("text_Schedule").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);	// 4 teams: 3 rounds of 2
		Assert.Equal(4, Text("text_Standings").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
		Assert.Equal(SeriesType.PennantRace, LeagueManager.Inst.scheduleMgr.seriesType);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void TheUsersGamePlayedToItsEndSendsTheMatchEndAndShowsTheRoundsResult()
	{
		StartNewLeague();
		Click("button_NextMatch");
		Click("button_Play");
		Assert.True(RunUntil(() => null != UnityEngine.Object.FindObjectOfType<GamePlayScene>(), 10f));
		int pitches = SinglePlayTests.PlayToTheEndWithAutoDefenseAtTripleSpeed();
		// The failure message lists the host's exceptions.
		Assert.True(RunUntil(() => LeagueManager.Inst.scheduleMgr.matchState == MatchState.Result, 30f), string.Join("\n", Host.exceptions));
		Assert.Contains(server.received, r => r.protocol == (int)PROTOCOL_TYPE.R_LEAGUE_MATCH_END);
	}

	[Fact]
	public void AfterTheUsersGameTheMatchEndCarriesTheSimulatedOtherGameAndTheStandingsCountBoth()
	{
		LeagueScene scene = StartNewLeague();
		Click("button_NextMatch");
		Click("button_Play");
		Assert.True(RunUntil(() => null != UnityEngine.Object.FindObjectOfType<GamePlayScene>(), 10f));
		Match.DataManager dataMgr = GameData.matchDataMgr;
		Assert.Equal(Match.GameMode.League, dataMgr.gameMode);
		Assert.Equal(new[] { 201801, 201804 }, new[] { dataMgr.awayTeamTID, dataMgr.homeTeamTID });	// the reply's teams
		Assert.Equal(23, dataMgr.teamMgr.awayTeam.players.Length);								// 11 pitchers (SP 0-4, RP 5-9, CP 10), 12 batters

		LeagueSeason.Utility.ApplySimulationEx(dataMgr, true);										// the user's game, as the match leaves it
		// OnGameEnd is non-public, so it is called by reflection. Its single parameter is an
		// object array, which is why the mode, sub-mode and play module are nested inside the
		// argument array.
		typeof(GamePlayScene).GetMethod("OnGameEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(UnityEngine.Object.FindObjectOfType<GamePlayScene>(), new object[] { new object[] { Match.GameMode.League, Match.GameSubMode.None, Match.PlayModuleType.SinglePlay } });
		Assert.True(RunUntil(() => LeagueManager.Inst.scheduleMgr.matchState == MatchState.Result, 10f), string.Join("\n", Host.exceptions));

		// The last R_LEAGUE_MATCH_END body is read in order: an int for the mvp, a byte that is 1
		// here, then the other game's away and home team ids as ints and its two scores as
		// unsigned 16-bit values.
		BinaryReader end = new BinaryReader(new MemoryStream(server.received.Last(r => r.protocol == (int)PROTOCOL_TYPE.R_LEAGUE_MATCH_END).body));
		end.ReadInt32();																			// mvp
		Assert.Equal(1, end.ReadByte());															// the other game of the round
		Assert.Equal(201803, end.ReadInt32());
		Assert.Equal(201802, end.ReadInt32());
		int away = end.ReadUInt16(), home = end.ReadUInt16();
		TeamManager teams = LeagueManager.Inst.teamMgr;
		// A win counts only for the higher score, so a tie leaves both teams at 0.
		Assert.Equal(away > home ? 1 : 0, teams.FindTeam(201803).rankInfo.winCount);
		Assert.Equal(home > away ? 1 : 0, teams.FindTeam(201802).rankInfo.winCount);
		MatchPlay user = LeagueManager.Inst.scheduleMgr.GetUserMatchPlay();
		Assert.Equal(user.IsUserWinGame(201801) ? 1 : 0, teams.FindTeam(201801).rankInfo.winCount);
		// Four teams play two games in the round and each game counts for both sides, so the game
		// counts sum to 4.
		Assert.Equal(4, teams.teams.Sum(t => t.rankInfo.gameCount));
		Assert.Contains(string.Format("{0} : {1}", away, home), Text("text_Results"));			// the round's result screen
	}

	[Fact]
	public void TheScheduleMakerPairsEveryTeamOnceAndTheSeedsIntoSeriesWhoseWinnerGoesOn()
	{
		// The facts run for an even and an odd count; with 5 teams, a round can seat at most four
		// of them.
		foreach (int count in new[] { 4, 5 })
		{
			TeamManager teams = new TeamManager();
			for (int i = 1; i <= count; i++)
				teams.AddTeam(new Team(900 + i, 0, 0, 1 == i));
			ScheduleManager sMgr = new ScheduleManager(teams);
			sMgr.Start(901, 1);
			sMgr.Reset(SeriesType.PennantRace, 1);
			Assert.True(sMgr.ApplyNextRound());

			List<MatchInfo> matches = sMgr.pennantRace.matchSchedule.matchInfos;
			// Round robin: 4 teams give 4·3/2 = 6 matches, and 5 teams give 10.
			Assert.Equal(count * (count - 1) / 2, matches.Count);
			// Each unordered pair is encoded as min·1000 + max, so 904 against 902 gives 902904.
			// Distinct keys prove that no pair meets twice.
			Assert.Equal(count * (count - 1) / 2, matches.Select(m => Math.Min(m.awayTeamID, m.homeTeamID) * 1000 + Math.Max(m.awayTeamID, m.homeTeamID)).Distinct().Count());
			foreach (IGrouping<int, MatchInfo> round in matches.GroupBy(m => m.roundNumber))
				Assert.Equal(round.Count() * 2, round.SelectMany(m => new[] { m.awayTeamID, m.homeTeamID }).Distinct().Count());
			Assert.All(matches, m => Assert.Equal(m.awayTeamID == 901 || m.homeTeamID == 901, m.isUserMatch));
			// Every team other than the user's meets the user in at least one match.
			Assert.Equal(count - 1, teams.teams.Skip(1).Count(t => matches.Any(m => m.isUserMatch && (m.awayTeamID == t.teamTID || m.homeTeamID == t.teamTID))));

			if (5 != count) continue;
			for (int i = 0; i < count; i++)
				teams.teams[i].SetSeedNo(i + 1);
			Assert.True(sMgr.ApplyPostSeason());
			List<PostSeasonSchedule> series = sMgr.postSeason.schedules;
			Assert.Equal(new[] { SeriesType.PostSeason_C, SeriesType.PostSeason_B, SeriesType.PostSeason_A, SeriesType.PostSeason_S }, series.Select(s => s.seriesType));
			Assert.Equal(new[] { 905, 904 }, new[] { series[0].awayTeamID, series[0].homeTeamID });	// the two lowest seeds
			Assert.Equal(new[] { 903, 902, 901 }, series.Skip(1).Select(s => s.homeTeamID));
			// The series lengths grow from one needed win in C to three in S.
			Assert.Equal(new[] { 1, 1, 2, 3 }, series.Select(s => s.maxWinCount));
			// ApplyNextSeries refuses B until C has a winner.
			Assert.False(sMgr.ApplyNextSeries(SeriesType.PostSeason_B));							// C not played yet

			series[0].matchSchedule.matchInfos[0].Result(1, 3);										// the home team (seed 4) wins
			series[0].RefreshSeries(sMgr);
			// With C decided, B can be applied, and its away slot takes C's winner, 904.
			Assert.True(sMgr.ApplyNextSeries(SeriesType.PostSeason_B));
			Assert.Equal(904, series[1].awayTeamID);
			// B needs one win, so it starts with a single match.
			Assert.Single(series[1].matchSchedule.matchInfos);
		}
	}
}
