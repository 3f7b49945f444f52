extern alias StandIn;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Net;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;

// My Club (J11) with the server stand-in in-process on a free port and its replies (stubs/GameServer/replies): the club's
// creation, a season match to the game's end path and back, the versus queue to the match server (a second instance)
public partial class MyClubTests : IDisposable
{
	readonly string replies = Path.Combine(Path.GetTempPath(), "myclub-tests-" + Guid.NewGuid().ToString("N"));
	GameServer server, matchServer;

	public void Dispose()
	{
		Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.GSERVER);
		Singleton<NetworkManager>.Inst.Disconnect(SERVER_TYPE.ASERVER);
		PacketChecker.UnlockAll();
		server?.Stop();
		matchServer?.Stop();
		try { Directory.Delete(replies, true); } catch (IOException) { }
	}

	//-- a user without a club, connected to the stand-in, in the My Club scene (its create screen)
	MyClubScene EnterMyClub()
	{
		Host.Reset();
		Directory.CreateDirectory(replies);
		foreach (string f in Directory.GetFiles(TestApp.StandInFolder("replies"), "*.txt"))
			File.Copy(f, Path.Combine(replies, Path.GetFileName(f)));
		server = new GameServer(0, replies);
		server.Start();
		NetworkManager net = Singleton<NetworkManager>.Inst;
		net.Initialize();
		PacketChecker.UnlockAll();
		net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", (ushort)server.port);
		NetworkResult connected = null;
		net.ConnectToServerEx(r => connected = r, SERVER_TYPE.GSERVER);
		Assert.True(RunUntil(() => connected != null && connected.bResult));
		if (!AppData.isValid) { AppConfig.Setting(); AppString.Initialize(); AppData.Initialize(); }	// as the login leaves them
		TestApp.NewSingleton<MyClubManager>();
		Singleton<MyClubManager>.Inst.Initialize();													// no club yet
		UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("g_AppManager", typeof(g_AppManager)));

		AppScene.Load(SceneType.MyClubScene, true);
		Host.RunFrames(5);
		return UnityEngine.Object.FindObjectOfType<MyClubScene>();
	}

	static bool RunUntil(Func<bool> done, float seconds = 10f)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done() && sw.Elapsed.TotalSeconds < seconds)
			Host.RunFor(0.02f);
		return done();
	}

	static void Click(string name)
	{
		UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>().Single(b => b.name == name).OnPointerClick(new PointerEventData(EventSystem.current));
		Host.RunFrames(2);
	}

	static string Text(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Single(t => t.name == name).text;
	}

	//-- the second team chosen and the club made: its info and its season's are received and the home shows
	MyClubScene CreateClub()
	{
		MyClubScene scene = EnterMyClub();
		Assert.Equal(MyClubScene.Type.Create, scene.subScene);
		Click("btn_Next");
		Click("btn_Create");
		Assert.True(RunUntil(() => scene.subScene == MyClubScene.Type.Home), string.Join(",", server.received.Select(r => r.name)));
		return scene;
	}

	[Fact]
	public void AUserWithoutAClubCreatesOneAndBackGoesToTheMainMenuWithoutTheQuitQuestion()
	{
		MyClubScene scene = CreateClub();

		Assert.True(RunUntil(() => 4 == server.received.Count));									// the home asks for its main info
		Assert.Equal(new[] { "R_MYCLUB_CREATE", "R_MYCLUB_INFO", "R_SEASON_PLAY_INFO", "R_MYCLUB_MAININFO" }, server.received.Select(r => r.name));
		Assert.Equal(new byte[] { 2 }, server.received.First().body);								// the team group chosen
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;
		Assert.True(myClubMgr.isCreate && myClubMgr.isLoadComplete);
		Assert.Equal(19, myClubMgr.roster.lineupCount);
		Assert.Equal(myClubMgr.mainRosterOverall.ToString(), Text("txtTeamOverall"));

		Host.RunFrames(20);																			// g_AppManager takes a back key each half second
		Host.PressKey(UnityEngine.KeyCode.Escape);
		Host.RunFrames(5);
		Assert.Equal(SceneType.MainMenuScene, AppScene.sceneType);
		Assert.False(null != MessageBoxUI.main && MessageBoxUI.main.gameObject.activeInHierarchy);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void ASeasonMatchStartsWithTheClubsLineupAndItsEndCarriesTheSimulatedOtherGameBackToTheStandings()
	{
		MyClubScene scene = CreateClub();
		Click("btn_Season");
		Click("btn_Start");
		Click("btn_Ok");
		Assert.True(RunUntil(() => scene.subScene == MyClubScene.Type.Season && Text("txtMatch").Length > 0));
		Click("btn_Match");
		Click("btn_Play");
		Assert.True(RunUntil(() => null != UnityEngine.Object.FindObjectOfType<GamePlayScene>()));
		Match.DataManager dataMgr = GameData.matchDataMgr;
		Assert.Equal(Match.GameSubMode.MyClub_Season, dataMgr.gameSubMode);
		Assert.Equal(new[] { 201801, 201804 }, new[] { dataMgr.awayTeamTID, dataMgr.homeTeamTID });
		Assert.Equal(Singleton<MyClubManager>.Inst.roster.GetPlayers(RosterType.Lineup).Select(p => p.cardUID).OrderBy(u => u),
			dataMgr.teamMgr.awayTeam.players.Select(p => p.cardUID).OrderBy(u => u));				// the club's lineup

		LeagueSeason.Utility.ApplySimulationEx(dataMgr, true);										// the user's game, as the match leaves it
		typeof(GamePlayScene).GetMethod("OnGameEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(UnityEngine.Object.FindObjectOfType<GamePlayScene>(), new object[] { new object[] { Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season, Match.PlayModuleType.SinglePlay } });
		Assert.True(RunUntil(() => (scene = UnityEngine.Object.FindObjectOfType<MyClubScene>()) != null && scene.subScene == MyClubScene.Type.Season), string.Join("\n", Host.exceptions));

		BinaryReader end = new BinaryReader(new MemoryStream(server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_SEASON_MATCH_END).body));
		end.ReadInt32();																			// mvp
		Assert.Equal(1, end.ReadByte());															// the other game of the round
		Assert.Equal(new[] { 201803, 201802 }, new[] { end.ReadInt32(), end.ReadInt32() });
		LeagueSeason.TeamManager teams = Singleton<MyClubManager>.Inst.season.teamMgr;
		Assert.Equal(4, teams.teams.Sum(t => t.rankInfo.gameCount));
		Assert.DoesNotContain("-1.", Text("txtStandings"));										// every team has a rank now
		Assert.Equal(2, Singleton<MyClubManager>.Inst.season.scheduleMgr.roundNumber);
	}

	[Fact]
	public void AVersusQueueJoinLeadsToTheMatchServer()
	{
		string matchReplies = Path.Combine(replies, "match");
		Directory.CreateDirectory(matchReplies);
		matchServer = new GameServer(0, matchReplies);
		matchServer.Start();
		MyClubScene scene = CreateClub();
		string found = Path.Combine(replies, "A_VERSUS_ACTION_Q_MATCH_CONTINUE.txt");
		File.WriteAllText(found, File.ReadAllText(found).Replace("i16 17002", "i16 " + (short)matchServer.port));

		Click("btn_Versus");
		Assert.True(RunUntil(() => server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO") == 2));
		Click("btn_ActionJoin");
		Click("btn_Ok");
		Assert.True(RunUntil(() => matchServer.received.Any(r => r.protocol == (int)PROTOCOL_TYPE_AX.R_USER_JOIN)));
		Assert.Equal(6001, BitConverter.ToInt32(matchServer.received.First().body, matchServer.received.First().body.Length - 4));	// the game found
		Assert.True(RunUntil(() => Text("txtState") == PROTOCOL_TYPE_AX.A_USER_JOIN.ToString()));	// in the match room
	}
}
