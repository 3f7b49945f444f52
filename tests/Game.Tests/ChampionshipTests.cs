extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;

// The championship's custom rooms against the game-server stand-in and its championship instance (their reply files),
// both started in-process; the screens driven by their buttons as the .prefab files wire them
public class ChampionshipTests : IDisposable
{
	/// <summary>
	/// A fresh folder per test instance, so reply files rewritten by one test never reach another.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "champ-tests-" + Guid.NewGuid().ToString("N"));
	readonly GameServer game, champ;
	/// <summary>
	/// Set only by the match-round test, which starts its own match server.
	/// </summary>
	GameServer match;
	ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

	public ChampionshipTests()
	{
		foreach (string sub in new[] { "replies", "replies-champ" })
			CopyReplies(StandInFolder(sub), Path.Combine(dir, sub));
		// The championship server starts first because the game server's config reply must carry
		// its port.
		champ = StartServer(Path.Combine(dir, "replies-champ"));
		File.WriteAllText(Path.Combine(dir, "replies", "A_CHAMP_SERVER_CONFIG.txt"), "stra 127.0.0.1\nu16 " + champ.port + "\n");
		File.WriteAllText(Path.Combine(dir, "replies-champ", "E_MATCH_MATCHING_CHAMP.txt"),	// a match server that is not there
			"u32 7001\ni32 1\ni32 2\nstra 127.0.0.1\nu16 " + TestApp.FreePort() + "\n");
		game = StartServer(Path.Combine(dir, "replies"));

		Host.Reset();
		// Initialize runs only while the tables are not valid, so later tests in the process reuse
		// the tables already loaded.
		if (!AppData.isValid)
			AppData.Initialize();																// the tables, as the login's patch-complete loads them
		TestApp.NewSingleton<ChampionshipManager>();
		Singleton<UserInfo>.Inst.account.accountID = 10001;						// the user of the reply files (E_LOAD_GAMEINFO)
		ConnectGameServer(game.port);
		// The scene loads last, after the user id is set and the game-server connection is open.
		AppScene.Load(SceneType.ChampionshipScene, true);
	}

	public void Dispose()
	{
		EndServers(dir, new[] { SERVER_TYPE.GSERVER, SERVER_TYPE.CHAMPSERVER, SERVER_TYPE.ASERVER }, game, champ, match);
	}

	ChampionshipSubScene.Type SubScene()
	{
		ChampionshipScene scene = Object.FindObjectOfType<ChampionshipScene>();
		// Gives None while the scene or its sub-scene manager does not exist yet, so RunUntil can
		// poll this during loading.
		return scene == null || scene.sceneMgr == null ? ChampionshipSubScene.Type.None : scene.sceneMgr.currentScene;
	}

	//-- the lobby's first room, joined: the game server hands the user on to the championship server
	void JoinTheFirstRoom()
	{
		// The first room's title appears only once the lobby reply has been read and its items
		// built.
		Assert.True(RunUntil(() => Text("ui_Rooms0/ui_RoomItem/text_Title") != null));
		Click("ui_Rooms0", frames: 0);
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustompRoom));
		Click("button_JoinRoom", frames: 0);
		// Joining is done only when the room info reports itself loaded from the championship
		// server.
		Assert.True(RunUntil(() => champMgr.customMode.roomInfo.isLoadComplete));
	}

	[Fact]
	public void TheLobbyListsTheRoomsOfTheReply()
	{
		// Waiting on the second item guarantees that both room items are built before their texts
		// are read.
		Assert.True(RunUntil(() => Text("ui_Rooms1/ui_RoomItem/text_Title") != null));
		Assert.Equal("일요 리그", Text("ui_Rooms0/ui_RoomItem/text_Title"));
		Assert.Equal("비밀 대회", Text("ui_Rooms1/ui_RoomItem/text_Title"));
		Assert.Equal("2/4", Text("ui_Rooms1/ui_RoomItem/text_UserCount"));
		Assert.True(champMgr.customMode.roomList.Find(102).isSecret);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void JoiningARoomReachesTheChampionshipServerWhereTheUserIsAMemberAndReadyMakesTheUsersMatch()
	{
		JoinTheFirstRoom();

		// The exact order and count are checked, so a missing request or an extra one fails the
		// test.
		Assert.Equal(new[] { "R_USER_JOIN", "R_CHAMP_INFO" }, champ.received.Select(r => r.name));
		Assert.True(champMgr.customMode.isJoinRoom);
		Assert.Equal(10001, champMgr.customMode.userInfo.accountID);
		// The expected text comes from the string table, so the check follows the table rather
		// than a fixed string.
		Assert.Equal(Manage.Utility.GetString(970401), Text("ui_RoomInfo/text_Inning"));	// its inning option's name

		// The championship server sends this message unasked, and the client marks the tournament
		// as playing.
		champ.Push("E_CHAMP_TOURNAMENT_START");
		Assert.True(RunUntil(() => champMgr.customMode.isPlaying));
		Click("button_MatchStart", frames: 0);																// ready: the server makes the user's match of the round
		Assert.True(RunUntil(() => champMgr.customMode.currMatch != null));
		Assert.Equal(Championship.MatchState.Playing, champMgr.customMode.currMatch.matchState);
		// These seeds are the 1 and 2 that the constructor writes into E_MATCH_MATCHING_CHAMP.
		Assert.Equal(new[] { 1, 2 }, new[] { champMgr.customMode.currMatch.topSeedNo, champMgr.customMode.currMatch.botSeedNo });
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void AfterACustomMatchTheSceneOpensOnTheMatchResultThenTheRoomsNextRoundAndAtTheEndTheTournamentsResult()
	{
		JoinTheFirstRoom();
		champ.Push("E_CHAMP_TOURNAMENT_START");
		Assert.True(RunUntil(() => champMgr.customMode.isPlaying));

		GameData.OnMatchMode(Match.GameMode.EventMatch, Match.GameSubMode.EventMatch_Custom);	// as the match server's connect sets it
		AppScene.Load(SceneType.GamePlayScene, true);
		Host.RunFrames(2);
		// OnGameEnd is non-public and takes a single object[] parameter, so its three arguments
		// are wrapped inside a second array.
		typeof(GamePlayScene).GetMethod("OnGameEnd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Object.FindObjectOfType<GamePlayScene>(),
			new object[] { new object[] { Match.GameMode.EventMatch, Match.GameSubMode.EventMatch_Custom, Match.PlayModuleType.NetPlay } });
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustomMatchResult));

		var logged = new System.Collections.Generic.List<string>();
		// Only exception logs are kept, because the network loop logs a reader fault rather than
		// throwing into the test.
		Application.LogCallback onLog = (message, stack, type) => { if (type == LogType.Exception) logged.Add(message); };
		Application.logMessageReceived += onLog;												// the reader's faults, which the network loop logs
		champ.Push("E_CHAMP_TOURNAMENT_UPDATE");												// the next round starts meanwhile
		champ.Push("E_CHAMP_TOURNAMENT_UPDATE");												// and is updated again: its start is kept once
		MessageBoxUI.Close(false);
		Click("button_Ok", frames: 0);
		// Two updates still leave the round number at 2, which shows that the round's start was
		// counted once.
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustompRoom && champMgr.customMode.curRoundNo == 2
			&& champMgr.customMode.roomInfo.isLoadComplete));

		Application.logMessageReceived -= onLog;
		// Empty means both updates were read without an exception.
		Assert.Empty(logged);

		// The tournament's end moves the scene to its result sub-scene.
		champ.Push("E_CHAMP_TOURNAMENT_END");
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustomResult));
	}

	[Fact]
	public void TheRoundsMatchLoadsBothTeamsThroughTheChampionshipsReaderAndItsResultShowsTheScoreThenTheRoom()
	{
		// This test adds its own match server and rewrites the matching reply with that server's
		// port, so the ready click reaches a live server instead of the empty port.
		CopyReplies(StandInFolder("replies-champ-match"), Path.Combine(dir, "replies-champ-match"));
		match = StartServer(Path.Combine(dir, "replies-champ-match"));
		File.WriteAllText(Path.Combine(dir, "replies-champ", "E_MATCH_MATCHING_CHAMP.txt"), "u32 7001\ni32 1\ni32 2\nstra 127.0.0.1\nu16 " + match.port + "\n");
		JoinTheFirstRoom();
		champ.Push("E_CHAMP_TOURNAMENT_START");
		Assert.True(RunUntil(() => champMgr.customMode.isPlaying));
		Click("button_MatchStart", frames: 0);
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustomMatchStart, 10f));			// the match server's room
		Click("button_Start", frames: 0);
		// gameMgr can be null while the scene loads, hence the ?. in this check.
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Match.Instance.gameMgr?.GetGameState() == Match.GameStateType.MatchInfo, 20f));
		// Away is the user's own club and home is the opponent.
		Match.TeamInfo club = GameData.matchDataMgr.teamMgr.GetTeam(FieldType.Away), host = GameData.matchDataMgr.teamMgr.GetTeam(FieldType.Home);
		Assert.True(club.myTeam);
		Assert.Contains(club.players, p => p.cardUID == 20180126);										// the club's lineup (A_MYCLUB_INFO)
		Assert.Equal(20, host.players.Count());

		// the match's end as the engine reports it: the round's result tells the match server it left, whose result is read
		Match.Instance.gameMgr.gameInterface.OnGameEnd(Match.GameMode.EventMatch, Match.GameSubMode.EventMatch_Custom, Match.PlayModuleType.NetPlay);
		// The gold figure comes from the reply files, and the message lists the host's exceptions
		// if the wait times out.
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustomMatchResult && Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold) == 50500, 20f), string.Join("\n", Host.exceptions));
		// The first body byte of the status message must be Exit, showing the client told the
		// match server it left.
		Assert.Contains(match.received, r => r.name == "N_MATCH_STATUS" && r.body[0] == (byte)Match.MatchStatus.Exit);
		Assert.Equal("루키", Text("go_RootResult/go_Prefab(Clone)/text_AwayName"));
		Assert.Equal("0", Text("go_RootResult/go_Prefab(Clone)/text_AwayScore"));
		Assert.Equal("0", Text("go_RootResult/go_Prefab(Clone)/text_HomeScore"));
		MessageBoxUI.Close(false);
		Click("button_Ok", frames: 0);
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustompRoom));
	}

	[Fact]
	public void TheOfficialTabOpensTheOfficialLobbyWhoseRoomInItsFinalLeadsToTheFinal()
	{
		// The scene opens on the custom lobby, so the official tab is clicked only after that
		// lobby is current.
		Assert.True(RunUntil(() => SubScene() == ChampionshipSubScene.Type.CustomLobby));
		Click("button_Official", frames: 0);
		Host.RunFrames(1);
		Assert.Equal(ChampionshipSubScene.Type.OfficialLobby, SubScene());
		Click("InteractionBoardUI/button_Interaction", frames: 0);											// the first room, selected, is in its final (OfficialMode)
		Host.RunFrames(1);
		Assert.Equal(ChampionshipSubScene.Type.OfficialFinal, SubScene());
		Assert.Empty(Host.exceptions);
	}
}
