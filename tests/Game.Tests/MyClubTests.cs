/*
 * Drives the My Club flow end to end against an in-process GameServer that answers from reply
 * files copied into a folder owned by this test instance. EnterMyClub resets the host, copies the
 * replies, starts the server and enters the scene with a fresh MyClubManager. CreateClub continues
 * from there through the create screen to the club's home, and StartSeasonMatch goes on from that
 * home into the game scene. The tests check server.received for what the client sent, and the
 * manager's state and UI texts for what it made of the replies. Tests that change a reply edit the
 * copied file before the click that asks for it, and Dispose hands both servers and the folder to
 * EndServers.
 */
extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using Net;
using UnityEngine.StandIn;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;

// My Club with the server stand-in in-process on a free port and its replies (stubs/GameServer/replies): the club's
// creation, a season match to the game's end path and back, the versus queue to the match server (a second instance)
public partial class MyClubTests : IDisposable
{
	/// <summary>
	/// A new Guid per instance, and xUnit builds one instance per test, so reply files edited by
	/// one test never reach another.
	/// </summary>
	readonly string replies = Path.Combine(Path.GetTempPath(), "myclub-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// server is set by EnterMyClub; matchServer is only started by the versus test and stays null
	/// in every other test.
	/// </summary>
	GameServer server, matchServer;

	public void Dispose()
	{
		// Both server types are passed every time, whether or not matchServer was ever started.
		EndServers(replies, new[] { SERVER_TYPE.GSERVER, SERVER_TYPE.ASERVER }, server, matchServer);
	}

	//-- a user without a club, connected to the stand-in, in the My Club scene (its create screen)
	MyClubScene EnterMyClub()
	{
		// The host is reset before the replies are copied and the server started, so the scene is
		// entered on a fresh host.
		Host.Reset();
		// The server reads only this copy, never the shared replies folder.
		CopyReplies(StandInFolder("replies"), replies);
		server = StartServer(replies);
		// The setup lambda replaces the MyClubManager singleton and initializes it before the
		// scene is entered, so no club state from an earlier test remains.
		return EnterScene<MyClubScene>(server.port, SceneType.MyClubScene,
			() => { TestApp.NewSingleton<MyClubManager>(); Singleton<MyClubManager>.Inst.Initialize(); }, 10f);	// no club yet
	}

	//-- the second team chosen and the club made: its info and its season's are received and the home shows
	MyClubScene CreateClub()
	{
		MyClubScene scene = EnterMyClub();
		// Without a club the scene opens on its create screen; btn_Next then btn_Create choose the
		// team and send the creation request.
		Assert.Equal(MyClubScene.Type.Create, scene.subScene);
		Click("btn_Next");
		Click("btn_Create");
		// On a timeout the message lists the name of every request received so far, which shows
		// how far the exchange got.
		Assert.True(RunUntil(() => scene.subScene == MyClubScene.Type.Home, 10f), string.Join(",", server.received.Select(r => r.name)));
		return scene;
	}

	//-- the club's season started from its home and its first match played: the game scene loads
	static void StartSeasonMatch(MyClubScene scene)
	{
		// Season, Start and Ok start the season; the wait below also needs txtMatch to have text,
		// meaning the season's schedule has arrived before Match and Play are clicked.
		Click("btn_Season");
		Click("btn_Start");
		Click("btn_Ok");
		Assert.True(RunUntil(() => scene.subScene == MyClubScene.Type.Season && Text("txtMatch").Length > 0, 10f));
		Click("btn_Match");
		Click("btn_Play");
		// The season match counts as started once any GamePlayScene object exists.
		Assert.True(RunUntil(() => null != UnityEngine.Object.FindObjectOfType<GamePlayScene>(), 10f));
	}

	[Fact]
	public void AUserWithoutAClubCreatesOneAndBackGoesToTheMainMenuWithoutTheQuitQuestion()
	{
		MyClubScene scene = CreateClub();

		// Exactly four requests, and the next line fixes their order: creation first, then the
		// club info, the season info and the home's main info.
		Assert.True(RunUntil(() => 4 == server.received.Count, 10f));									// the home asks for its main info
		Assert.Equal(new[] { "R_MYCLUB_CREATE", "R_MYCLUB_INFO", "R_SEASON_PLAY_INFO", "R_MYCLUB_MAININFO" }, server.received.Select(r => r.name));
		Assert.Equal(new byte[] { 2 }, server.received.First().body);								// the team group chosen
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;
		Assert.True(myClubMgr.isCreate && myClubMgr.isLoadComplete);
		Assert.Equal(20, myClubMgr.roster.lineupCount);
		Assert.Equal(myClubMgr.mainRosterOverall.ToString(), Text("txtTeamOverall"));

		Host.RunFrames(20);																			// g_AppManager takes a back key each half second
		Host.PressKey(UnityEngine.KeyCode.Escape);
		Host.RunFrames(5);
		Assert.Equal(SceneType.MainMenuScene, AppScene.sceneType);
		// Passes either when no message box exists or when it exists but is hidden.
		Assert.False(null != MessageBoxUI.main && MessageBoxUI.main.gameObject.activeInHierarchy);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void ASeasonMatchStartsWithTheClubsLineupAndItsEndCarriesTheSimulatedOtherGameBackToTheStandings()
	{
		MyClubScene scene = CreateClub();
		StartSeasonMatch(scene);
		Match.DataManager dataMgr = GameData.matchDataMgr;
		Assert.Equal(Match.GameSubMode.MyClub_Season, dataMgr.gameSubMode);
		// Away comes first because the club plays as the away team, as the lineup check below
		// shows.
		Assert.Equal(new[] { 201801, 201804 }, new[] { dataMgr.awayTeamTID, dataMgr.homeTeamTID });
		// Both sides are sorted by card UID, so only the set of cards has to match, not their
		// order.
		Assert.Equal(Singleton<MyClubManager>.Inst.roster.GetPlayers(RosterType.Lineup).Select(p => p.cardUID).OrderBy(u => u),
			dataMgr.teamMgr.awayTeam.players.Select(p => p.cardUID).OrderBy(u => u));				// the club's lineup

		LeagueSeason.Utility.ApplySimulationEx(dataMgr, true);										// the user's game, as the match leaves it
		// OnGameEnd is private and is called by reflection; the outer array is Invoke's argument
		// list, and the inner one is its single argument, carrying mode, sub-mode and module.
		typeof(GamePlayScene).GetMethod("OnGameEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(UnityEngine.Object.FindObjectOfType<GamePlayScene>(), new object[] { new object[] { Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season, Match.PlayModuleType.SinglePlay } });
		// scene is reassigned inside the lambda because the return may create a new MyClubScene
		// object, and the later texts are read from that one.
		Assert.True(RunUntil(() => (scene = UnityEngine.Object.FindObjectOfType<MyClubScene>()) != null && scene.subScene == MyClubScene.Type.Season, 10f), string.Join("\n", Host.exceptions));

		// Single fails if the match end was sent more than once; the body is read field by field
		// in the order the client wrote it.
		BinaryReader end = new BinaryReader(new MemoryStream(server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_SEASON_MATCH_END).body));
		end.ReadInt32();																			// mvp
		Assert.Equal(1, end.ReadByte());															// the other game of the round
		Assert.Equal(new[] { 201803, 201802 }, new[] { end.ReadInt32(), end.ReadInt32() });
		LeagueSeason.TeamManager teams = Singleton<MyClubManager>.Inst.season.teamMgr;
		// One round of four teams: the user's game and the other game each count once for both of
		// their teams, so 2 × 2 = 4.
		Assert.Equal(4, teams.teams.Sum(t => t.rankInfo.gameCount));
		Assert.DoesNotContain("-1.", Text("txtStandings"));										// every team has a rank now
		// After the first round the schedule has moved on to round 2.
		Assert.Equal(2, Singleton<MyClubManager>.Inst.season.scheduleMgr.roundNumber);
	}

	[Fact]
	public void ASeasonMatchPlayedByTheUserToItsEndSendsTheMatchEndAndReturnsToTheSeason()
	{
		MyClubScene scene = CreateClub();
		StartSeasonMatch(scene);
		SinglePlayTests.PlayToTheEndWithAutoDefenseAtTripleSpeed();
		// A longer wait than the others, since the match is played out in frames.
		Assert.True(RunUntil(() => (scene = UnityEngine.Object.FindObjectOfType<MyClubScene>()) != null && scene.subScene == MyClubScene.Type.Season, 30f), string.Join("\n", Host.exceptions));
		// Exactly one match end, even though the game's own end path sent it.
		Assert.Single(server.received, r => r.protocol == (int)PROTOCOL_TYPE.R_SEASON_MATCH_END);
		Assert.Equal(2, Singleton<MyClubManager>.Inst.season.scheduleMgr.roundNumber);
	}

	[Fact]
	public void AVersusQueueJoinLeadsToTheMatchServer()
	{
		// The match server gets an empty subfolder of its own, so it answers only from the files
		// placed there.
		string matchReplies = Path.Combine(replies, "match");
		Directory.CreateDirectory(matchReplies);
		// Started before the club so that its port is known when the reply below is rewritten.
		matchServer = StartServer(matchReplies);
		MyClubScene scene = CreateClub();
		string found = Path.Combine(replies, "A_VERSUS_ACTION_Q_MATCH_CONTINUE.txt");
		// Writes the match server's port into the queue reply's i16 field; the short cast keeps
		// the low 16 bits, so a port of 40000 is written as -25536, the same bits.
		File.WriteAllText(found, File.ReadAllText(found).Replace("i16 17002", "i16 " + (short)matchServer.port));

		Click("btn_Versus");
		// Joining only after the second lobby-info request has arrived.
		Assert.True(RunUntil(() => server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO") == 2, 10f));
		Click("btn_ActionJoin");
		Click("btn_Ok");
		Assert.True(RunUntil(() => matchServer.received.Any(r => r.protocol == (int)PROTOCOL_TYPE_AX.R_USER_JOIN), 10f));
		// Reads the last four bytes of the first request the match server got, that is, the join.
		Assert.Equal(6001, BitConverter.ToInt32(matchServer.received.First().body, matchServer.received.First().body.Length - 4));	// the game found
		// txtState shows the name of the join reply once the room is entered.
		Assert.True(RunUntil(() => Text("txtState") == PROTOCOL_TYPE_AX.A_USER_JOIN.ToString(), 10f));	// in the match room
	}

	//-- clicks the nth row (from 0) of a team box's list under root
	static void Row(string root, int n)
	{
		// The first list whose parent has the given name wins; First throws if no list item sits
		// under root, and ElementAt throws if n is past its rows.
		UnityEngine.Transform parent = UnityEngine.Object.FindObjectsOfType<MyClubListItemUI>().Select(r => r.transform.parent).First(p => p.name == root);
		Click(parent.GetComponentsInChildren<MyClubListItemUI>().ElementAt(n).GetComponentInChildren<UnityEngine.UI.Button>());
	}

	int[] Sent(PROTOCOL_TYPE type)
	{
		// Reads the last request of that type, so an earlier send of the same type is ignored.
		byte[] body = server.received.Last(r => r.protocol == (int)type).body;
		// Splits the body into four-byte ints, e.g. an 8-byte body gives two values; bytes past a
		// multiple of four are dropped.
		return Enumerable.Range(0, body.Length / 4).Select(i => BitConverter.ToInt32(body, i * 4)).ToArray();
	}

	[Fact]
	public void TheTeamBoxSwapsTwoPickedCardsTheirPositionsAndTheFarmBoxRegistersAnInventoryCard()
	{
		CreateClub();
		Roster roster = Singleton<MyClubManager>.Inst.roster;
		Click("btn_Team");
		Row("go_LineupRoot", 1);																	// C 20180111, 1B 20180112
		Row("go_LineupRoot", 2);
		// The wait is on slotIndex changing, which only happens once the swap reply has been
		// applied.
		Assert.True(RunUntil(() => 1 == roster.FindCard(20180111).slotIndex, 10f));						// A_MYCLUB_LINEUP_SWAP.txt's
		// Both picked card ids go out in the order they were clicked.
		Assert.Equal(new[] { 20180111, 20180112 }, Sent(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP));
		// The card that moved into the first card's slot now carries that slot's position.
		Assert.Equal(Match.PlayerPosition.C, roster.FindCard(20180112).position);

		Click("button_Formation");																	// 2B 20180113, 3B 20180114: positions only
		Row("go_LineupRoot", 3);
		Row("go_LineupRoot", 4);
		Assert.True(RunUntil(() => Match.PlayerPosition.TB == roster.FindCard(20180113).position, 10f));
		// In formation mode the slots stay as they were; only the positions change.
		Assert.Equal(new[] { 2, 3 }, new[] { roster.FindCard(20180113).slotIndex, roster.FindCard(20180114).slotIndex });

		Click("button_Second");																		// 20180122 of the inventory to the farm
		Row("go_InvenRoot", 2);
		Click("button_Regist");
		// The registered card is searched in storage, where the farm keeps it.
		Assert.True(RunUntil(() => null != roster.FindCard(20180122, RosterType.Storage), 10f));
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void ACardsTrainingRaisesTheStatItTrainedAndTheConditionItemRaisesItsCondition()
	{
		CreateClub();
		// The card object is taken before the UI, and the waits read its stat off that same
		// object.
		PlayerBase card = Singleton<MyClubManager>.Inst.roster.FindCard(20180111);
		int before = card.GetStat(PlayerDetailStat.B_ContactHit);
		Click("btn_Team");
		Row("go_LineupRoot", 1);
		Click("button_Detail");
		Click("button_Training");
		// The stat list's row index is the PlayerDetailStat value itself.
		Row("go_StatRoot", (int)PlayerDetailStat.B_ContactHit);
		Assert.True(RunUntil(() => before + 1 == card.GetStat(PlayerDetailStat.B_ContactHit), 10f));	// A_MYCLUB_CARD_TRAINING.txt's
		Assert.Equal(1, card.myClubInfo.training.count);
		// Skip(4) drops the first four bytes of the training request and compares the three bytes
		// after them.
		Assert.Equal(new byte[] { 2, (byte)PlayerStat.B_Contact, (byte)PlayerDetailStat.B_ContactHit }, server.received.Last(r => r.name == "R_MYCLUB_CARD_TRAINING").body.Skip(4));

		Singleton<ItemManager>.Inst.AddItem(5102, 44000001, 1, 0, 0, 0);							// as the login's E_LOAD_ITEMINFO.txt gives it
		Click("button_ConditionUp");																// the condition item on the card picked
		Row("go_ItemRoot", 0);
		// The condition reaches Best only after the item's use has been answered.
		Assert.True(RunUntil(() => ConditionState.Best == card.conditionState, 10f));
	}

	[Fact]
	public void TheScoutsOpenSlotsPlayerIsBoughtIntoTheInventory()
	{
		CreateClub();
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;
		Click("btn_TeamInfo");
		// The wait ends once the scout info has filled slot 1 with a player.
		Assert.True(RunUntil(() => myClubMgr.faData.GetSlot(1).isVaildPlayer, 10f));						// A_MYCLUB_SCOUT_INFO.txt's 20180201
		Row("go_SlotRoot", 0);
		Assert.True(RunUntil(() => null != myClubMgr.roster.FindCard(30001, RosterType.Inven), 10f));
		// The recruit body is a single byte, the slot number 1.
		Assert.Equal(new[] { 1 }, server.received.Last(r => r.name == "R_MYCLUB_SCOUT_RECRUIT").body.Select(b => (int)b));
		Assert.True(myClubMgr.faData.GetSlot(1).isBuyToday);
		// The gold left after the purchase, as the replies set it.
		Assert.Equal(34000, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));
	}
}

