/*
 * Holds the state shared by the NetworkTests partial class: a per-instance copy of the reply
 * files, a queue of server log lines and the list of packet types the client received. Connect
 * starts the GameServer on a free port and connects the NetworkManager to it directly, registering
 * one receiver that records each packet's type, notes whether it ran off the main thread and then
 * forwards to the test's onRecv hook. Scene tests instead load LoginScene or the main menu and
 * point the server config at the port through UseServer. The tests assert on server.received and
 * on the client's state, with Log() as the failure message, and Dispose disconnects, drops the
 * receiver, unlocks every packet, stops the server and deletes the folder.
 */
extern alias StandIn;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Net;
using UnityEngine.StandIn;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;

// The network layer against the game-server stand-in, started in-process on a free loopback port. The stand-in compiles the
// game's protocol ids, framing and cipher itself, so it is referenced under the alias StandIn.
public partial class NetworkTests : IDisposable
{
	/// <summary>
	/// Read in a field initializer, so it is the thread that constructs the test, which the
	/// receiver and the connect callback compare against.
	/// </summary>
	readonly int mainThread = Thread.CurrentThread.ManagedThreadId;
	readonly string replies = Path.Combine(Path.GetTempPath(), "net-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Filled by the server's log callback and read by Log(); a ConcurrentQueue takes writes from
	/// any thread.
	/// </summary>
	readonly ConcurrentQueue<string> serverLog = new ConcurrentQueue<string>();
	/// <summary>
	/// Receiver-side record of every packet type name, in arrival order.
	/// </summary>
	readonly List<string> got = new List<string>();
	GameServer server;
	NetworkManager net;
	/// <summary>
	/// Set by a test before Connect; the registered receiver calls it after recording the type.
	/// </summary>
	NetworkCallBack.OnRecvMessage onRecv;
	/// <summary>
	/// Set to true when any packet callback runs on a thread other than mainThread.
	/// </summary>
	bool offMainThread;

	public NetworkTests()
	{
		// Each instance gets its own copy, so a test may rewrite a reply file freely.
		CopyReplies(StandInFolder("replies"), replies);
	}

	public void Dispose()
	{
		// net is null in tests that neither connect nor log in through the scene.
		if (net != null)
		{
			net.Disconnect(SERVER_TYPE.GSERVER);
			// Clearing the receiver keeps the singleton NetworkManager from calling into this
			// disposed test.
			net.RegistRecvCallback((NetworkCallBack.OnRecvMessage)null);
		}
		// A lock left by a failed test would otherwise make the next test's first request come
		// back LOCKED.
		PacketChecker.UnlockAll();
		server?.Stop();
		// A folder still in use only fails its removal; the IOException is ignored.
		try { Directory.Delete(replies, true); } catch (IOException) { }
	}

	//-- the server on a free port, the game connected to it with onRecv as its receiver (as a scene's protocol registers)
	void Connect()
	{
		Host.Reset();
		// Port 0 lets the system choose a free port, which server.port reports after Start.
		server = new GameServer(0, replies);
		server.log = line => serverLog.Enqueue(line);
		server.Start();

		net = Singleton<NetworkManager>.Inst;
		net.Initialize();
		// Unlocked before the receiver is registered, so no earlier lock is carried into this
		// connection.
		PacketChecker.UnlockAll();
		net.RegistRecvCallback((type, reader) =>
		{
			if (Thread.CurrentThread.ManagedThreadId != mainThread)
				offMainThread = true;
			got.Add(type.ToString());
			onRecv?.Invoke(type, reader);
		});
		// The chosen port always fits in a ushort, since ports run from 0 to 65535.
		net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", (ushort)server.port);

		NetworkResult connected = null;
		bool connectOnMain = false;
		// The callback records the result and whether it ran on the main thread, which is asserted
		// below.
		net.ConnectToServerEx(r => { connected = r; connectOnMain = Thread.CurrentThread.ManagedThreadId == mainThread; }, SERVER_TYPE.GSERVER);
		Assert.True(RunUntil(() => connected != null), "no connect result");
		Assert.True(connected.bResult, connected.ToString());
		Assert.True(connectOnMain);
		Assert.True(net.IsConnected(SERVER_TYPE.GSERVER));
	}

	//-- the game servers' config pointing the game server at this port
	static void UseServer(int port)
	{
		// A config with one LOCAL entry selected, whose port is given as a string.
		Config.LoadServerConfig("{\"selectedConfig\":\"LOCAL\",\"serverList\":[{\"type\":\"LOCAL\",\"serverAddress\":\"127.0.0.1\",\"serverPort\":\"" + port + "\"}]}");
	}

	Result SendLogin(string deviceID)
	{
		return GProtocol.OnSend_R_ACCOUNT_LOGIN(deviceID);
	}

	string Log() { return string.Join("\n", serverLog); }

	/// <summary>
	/// Reply files hold lines of a type and a value; this returns the rest of the nth line starting
	/// with type and a space, e.g. "i64 500" with type "i64" gives "500", and First throws when
	/// fewer than nth + 1 such lines exist.
	/// </summary>
	static string ReplyValue(string file, string type, int nth = 0)
	{
		return File.ReadAllLines(file, Encoding.UTF8).Select(l => l.Trim())
			.Where(l => l.StartsWith(type + " ")).Skip(nth).First().Substring(type.Length + 1);
	}

	[Fact]
	public void TheLoginSceneLogsAGuestInWithThePushedLoadsAndAsksForTheMainMenu()
	{
		string gameInfo = Path.Combine(replies, "E_LOAD_GAMEINFO.txt");
		string expectName = ReplyValue(gameInfo, "str");
		// The first and second i64 lines of the game info are gold and cash.
		long expectGold = long.Parse(ReplyValue(gameInfo, "i64", 0));
		long expectCash = long.Parse(ReplyValue(gameInfo, "i64", 1));
		TestApp.NewSingleton<UserInfo>();															// no account from an earlier test's login
		Host.Reset();
		// A fresh persistent folder under the test root.
		UnityEngine.Application.persistentDataPath = Path.Combine(replies, "persistent");		// no user on this device yet
		server = new GameServer(0, replies);
		server.log = line => serverLog.Enqueue(line);
		server.Start();
		net = Singleton<NetworkManager>.Inst;

		UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("g_AppManager", typeof(g_AppManager)));	// as the start creates it
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
		Host.RunFrames(60);																		// patch-complete, then the connect step waits for a sign-in
		UseServer(server.port);
		LoginScene scene = UnityEngine.Object.FindObjectOfType<LoginScene>();
		scene.sceneUI.OnClickGuest();
		MessageBoxUI.main.OnOk();																// "play as a guest?"

		Assert.True(RunUntil(() => Singleton<UserInfo>.Inst.accountName == expectName), Log());
		Assert.Equal(expectGold, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));
		Assert.Equal(expectCash, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Cash));
		Assert.True(RunUntil(() => scene.isLoadComplete), Log());								// the three loads
		// The login request's lock is released once its reply has been handled.
		Assert.False(Packet.IsLocked(PROTOCOL_TYPE.R_ACCOUNT_LOGIN));
		// Single: the login is the one request the scene itself sent.
		GameServer.Received sent = server.received.Single();
		Assert.Equal((int)PROTOCOL_TYPE.R_ACCOUNT_LOGIN, sent.protocol);
		// The body's first two bytes are skipped and the rest is read as ASCII, compared with the
		// platform's user id.
		Assert.Equal(Lorrotix.Platform.GPSDK.getUser().platformUID, Encoding.ASCII.GetString(sent.body, 2, sent.body.Length - 2));

		Host.PressKey(UnityEngine.KeyCode.Escape);												// after the login, back asks to quit
		Host.RunFrames(2);
		Assert.True(MessageBoxUI.main.gameObject.activeInHierarchy);
		Assert.Contains(MessageBoxUI.main.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == Manage.Utility.GetString(900080));
		// Cancel keeps the app running, which the quit flag then confirms.
		MessageBoxUI.main.OnCancel();
		Assert.False(UnityEngine.StandIn.Host.quitRequested);

		scene.sceneUI.OnClickTouch();
		Host.RunFrames(5);
		// Touch moves on to the main menu within five frames.
		Assert.Equal(SceneType.MainMenuScene, AppScene.sceneType);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void ASecondRequestWhileOneIsPendingIsLockedUntilTheReplyComes()
	{
		// The hook gives the login lock back only when the login reply arrives.
		onRecv = (type, reader) => { if (type == PROTOCOL_TYPE.A_ACCOUNT_LOGIN) Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_LOGIN); };
		Connect();

		Assert.True(SendLogin("guest-0001").isOK);
		Result second = SendLogin("guest-0001");
		Assert.False(second.isOK);
		// The second send fails on the client itself with LOCKED, before anything reaches the
		// server.
		Assert.Equal((ushort)ClientResult.LOCKED, second.client);

		Assert.True(RunUntil(() => got.Contains("A_ACCOUNT_LOGIN")), Log());
		Assert.True(RunUntil(() => got.Count >= 4), string.Join(",", got));
		Assert.Single(server.received);								// the locked one was not sent
		// After the reply's unlock the same send is accepted again.
		Assert.True(SendLogin("guest-0001").isOK);					// the reply gave the lock back
		Assert.True(RunUntil(() => got.Count(n => n == "A_ACCOUNT_LOGIN") == 2), Log());
	}

	[Fact]
	public void AReplyWithAnErrorCodeReachesTheFailureBranchWithThatCode()
	{
		// The name-check reply becomes a file holding only a result code, so the client gets a
		// failure.
		File.WriteAllText(Path.Combine(replies, "A_ACCOUNT_NAMECHECK.txt"), "result " + (int)ReturnCode.E_STRING_IS_SAME_NAME + "\n");
		Result failed = null;
		bool okBranch = false;
		onRecv = (type, reader) =>
		{
			if (type != PROTOCOL_TYPE.A_ACCOUNT_NAMECHECK)
				return;
			Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK);
			Result result = new Result(reader);
			if (result.isOK)
				okBranch = true;
			else
				failed = result;
		};
		Connect();

		// The request is built by hand, so it is locked by hand too, and the hook unlocks it on
		// reply.
		Assert.True(Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK));
		PacketWriter writer = net.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK, PACKET_ENCRYPT_TYPE.pET_NONE);
		writer.Serialize("홍길동");
		Assert.True(writer.SendPacketEx(false));
		Assert.True(RunUntil(() => failed != null || okBranch), Log());

		Assert.False(okBranch);
		// The failure is checked through every view Result gives of it: the flag, the enum, the
		// raw server code and the message text.
		Assert.False(failed.isServerOK);
		Assert.Equal(ReturnCode.E_STRING_IS_SAME_NAME, failed.returnCode);
		Assert.Equal((ushort)ReturnCode.E_STRING_IS_SAME_NAME, failed.server);
		Assert.Contains("E_STRING_IS_SAME_NAME", failed.GetMessage());
		Assert.False(Packet.IsLocked(PROTOCOL_TYPE.R_ACCOUNT_NAMECHECK));
	}

	[Fact]
	public void AnAesPacketIsReadBackByTheStandInToTheSameFields()
	{
		Connect();

		PacketWriter writer = net.PacketEx(PROTOCOL_TYPE.R_LEAGUE_MATCH_END, PACKET_ENCRYPT_TYPE.pET_AES);
		writer.Serialize(7);
		writer.Serialize("홈런");
		writer.Serialize((long)99);
		writer.Serialize(true);
		writer.Serialize(1.5f);
		Assert.True(writer.SendPacketEx());
		Assert.True(RunUntil(() => got.Contains("A_LEAGUE_MATCH_END")), Log());

		GameServer.Received r = server.received.Single();
		Assert.Equal((int)PROTOCOL_TYPE.R_LEAGUE_MATCH_END, r.protocol);
		Assert.Equal((byte)PACKET_ENCRYPT_TYPE.pET_AES, r.encrypt);
		// 23 bytes = 4 (int) + 2 + 2 × 2 (string length and two UTF-16 chars) + 8 (long) + 1
		// (bool) + 4 (float).
		Assert.Contains(serverLog, line => line.Contains("R_LEAGUE_MATCH_END (AES, 23 bytes)"));

		BinaryReader body = new BinaryReader(new MemoryStream(r.body));		// the format of Net/PacketWriter.cs
		Assert.Equal(7, body.ReadInt32());
		// A ushort count of UTF-16 characters, followed by two bytes for each.
		Assert.Equal("홈런", Encoding.Unicode.GetString(body.ReadBytes(body.ReadUInt16() * 2)));
		Assert.Equal(99L, body.ReadInt64());
		Assert.Equal(1, body.ReadByte());
		Assert.Equal(1.5f, body.ReadSingle());
		// Every byte of the body has been consumed, so no field was left unread.
		Assert.Equal(r.body.Length, body.BaseStream.Position);
	}

	[Fact]
	public void TheMainMenuShowsTheMoneyFillsAPlayBoardFromAReplyOfTwoRecordsAndBackAsksToQuit()
	{
		string board = Path.Combine(replies, "A_ACCOUNT_PLAYBOARD_QUICKMATCH.txt");
		Assert.Equal("2", ReplyValue(board, "byte"));											// the record count
		// The second and the seventh i32 lines of the reply, read before Connect.
		string vsComWin = ReplyValue(board, "i32", 1), vsRandomLose = ReplyValue(board, "i32", 6);
		Connect();
		Singleton<UserInfo>.Inst.SetMoneyWithoutSave(MoneyType.Gold, 1234567);					// as the login's load leaves it
		UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("g_AppManager", typeof(g_AppManager)));
		AppScene.Load(SceneType.MainMenuScene, true);

		// Looks a text up by parent name and own name; null if none matches, and SingleOrDefault
		// throws if two do.
		Func<string, string> text = path => UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>()
			.SingleOrDefault(t => (t.transform.parent.name + "/" + t.name) == path)?.text;
		Assert.True(RunUntil(() => text("vsRandomUI/txtLose") == vsRandomLose), Log());
		Assert.Equal(vsComWin, text("vsComUI/txtWin"));
		Assert.Equal("0", text("vsFriendUI/txtWin"));
		Assert.Equal(Manage.Utility.GetNumberString(1234567), text("MainTopUI(Clone)/text_Gold"));
		// The last playboard request's lock has been given back by its reply.
		Assert.True(RunUntil(() => !Packet.IsLocked(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_LEAGUE)), Log());

		Host.RunFrames(20);																		// g_AppManager takes a back key each half second
		Host.PressKey(UnityEngine.KeyCode.Escape);
		Host.RunFrames(2);
		Assert.True(MessageBoxUI.main.gameObject.activeInHierarchy);
		Assert.Contains(MessageBoxUI.main.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == Manage.Utility.GetString(900080));
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void APushedBroadcastShowsInTheMainMenuAndAPushedNotificationMarksItsButton()
	{
		Connect();
		AppData.Initialize();
		AppScene.Load(SceneType.MainMenuScene, true);
		Host.RunFrames(3);
		server.Push("E_BROADCAST_MESSAGE");
		// Both are pushed unasked; the client gets them without having sent any request.
		server.Push("E_GAMENOTI_UPDATE");															// a My Club notification

		Func<string> broadcast = () => BroadcastUI.instance.GetComponentsInChildren<UnityEngine.UI.Text>().Single(t => t.name == "text_Desc").text;
		Assert.True(RunUntil(() => broadcast().Contains(PlayerTBL.GetData(20180101).name)), Log());	// the pushed player's name
		Assert.Contains("KOR", broadcast());
		UnityEngine.Transform myClub = UnityEngine.Object.FindObjectsOfType<MainMenuModeBtnUI>().Single(b => b.name == "btn_MyClub").transform;
		Assert.True(RunUntil(() => myClub.Find("GameNotiIconUI(Clone)") != null), Log());
	}

	[Fact]
	public void ACommandTypedIntoTheConsoleGoesToTheServerAsACheat()
	{
		Connect();
		// onOff is a private static that keeps its value for the process, so it is reset for Tab
		// to open the console.
		typeof(ConsoleUI).GetField("onOff", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);	// it keeps its state for the process
		UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("g_AppManager", typeof(g_AppManager)));
		Host.PressKey(UnityEngine.KeyCode.Tab);													// the console
		Host.RunFrames(2);
		// The command is set straight on the input field before Return submits it.
		UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.InputField>().Single(f => f.name == "inputField_Command").text = "/gold 1000";	// the host's type
		Host.PressKey(UnityEngine.KeyCode.Return);

		Assert.True(RunUntil(() => server.received.Any(r => r.protocol == (int)PROTOCOL_TYPE.N_COMMAND_CHEAT)), Log());
		byte[] body = server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.N_COMMAND_CHEAT).body;
		// The cheat body skips two bytes and holds the command as UTF-16.
		Assert.Equal("/gold 1000", Encoding.Unicode.GetString(body, 2, body.Length - 2));
		Host.PressKey(UnityEngine.KeyCode.Tab);													// closed again
		Host.RunFrames(1);
	}

	[Fact]
	public void AStoppedServerLeadsTheLoginToItsFailureMessage()
	{
		Host.Reset();
		UnityEngine.Application.persistentDataPath = Path.Combine(replies, "persistent");
		// A port that is free, so the connect attempt fails.
		int port = TestApp.FreePort();																// nothing listens there
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
		Host.RunFrames(60);
		UseServer(port);
		UnityEngine.Object.FindObjectOfType<LoginScene>().sceneUI.OnClickGuest();
		MessageBoxUI.main.OnOk();

		Assert.True(RunUntil(() => MessageBoxUI.main.GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == Manage.Utility.GetString(999029))));
		// The failed login leaves the game server unconnected.
		Assert.False(Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.GSERVER));
	}
}
