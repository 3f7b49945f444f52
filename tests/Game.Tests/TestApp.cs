extern alias StandIn;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Net;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using Object = UnityEngine.Object;

// What the tests share: a free loopback port, a new app's singleton (the process, and so the singleton, outlives a test's app),
// the game server stand-in started, the client connected to it and in a mode's scene, the test's end, frames run until a condition,
// the UI's buttons and texts
static class TestApp
{
	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	//-- a folder of the game server stand-in (its replies; or of another stand-in): copied beside the tests, else in the source tree
	public static string StandInFolder(string name, string standIn = "GameServer")
	{
		string beside = Path.Combine(AppContext.BaseDirectory, name);
		if (Directory.Exists(beside))
			return beside;
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
		{
			string src = Path.Combine(d.FullName, "stubs", standIn, name);
			if (Directory.Exists(src))
				return src;
		}
		throw new DirectoryNotFoundException("stubs/" + standIn + "/" + name);
	}

	public static void NewSingleton<T>() where T : class, new()
	{
		typeof(Singleton<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	//-- a copy of a stand-in's reply files (from) in the folder to, which a test may change
	public static void CopyReplies(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string f in Directory.GetFiles(from, "*.txt"))
			File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
	}

	//-- the game server stand-in on a free port with the reply files in replies, its log kept quiet
	public static GameServer StartServer(string replies)
	{
		GameServer server = new GameServer(0, replies) { log = _ => { } };
		server.Start();
		return server;
	}

	//-- the client's network connected to the game server stand-in on port (as the login leaves it), within the seconds given
	public static void ConnectGameServer(int port, float seconds = 5f)
	{
		NetworkManager net = Singleton<NetworkManager>.Inst;
		net.Initialize();
		PacketChecker.UnlockAll();
		net.UpdateAddress(SERVER_TYPE.GSERVER, "127.0.0.1", (ushort)port);
		NetworkResult connected = null;
		net.ConnectToServerEx(r => connected = r, SERVER_TYPE.GSERVER);
		Assert.True(RunUntil(() => connected != null && connected.bResult, seconds));
	}

	//-- a mode's scene entered as from the main menu, the client connected to the game server stand-in on port: the tables and the
	//   start's g_AppManager as the login leaves them, the mode's manager made new (newManager) before the scene loads; the scene
	public static T EnterScene<T>(int port, SceneType scene, Action newManager, float seconds = 5f) where T : Object
	{
		ConnectGameServer(port, seconds);
		if (!AppData.isValid) { AppConfig.Setting(); AppString.Initialize(); AppData.Initialize(); }	// as the login leaves them
		newManager();
		Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));					// as the start creates it
		AppScene.Load(scene, true);
		Host.RunFrames(5);
		return Object.FindObjectOfType<T>();
	}

	//-- a test's end: the client's connections given closed, the stand-ins it started stopped, its folder deleted
	public static void EndServers(string dir, SERVER_TYPE[] connections, params GameServer[] servers)
	{
		foreach (SERVER_TYPE type in connections)
			Singleton<NetworkManager>.Inst.Disconnect(type);
		PacketChecker.UnlockAll();
		foreach (GameServer server in servers)
			server?.Stop();
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	//-- frames at real speed until done, at most the given seconds
	public static bool RunUntil(Func<bool> done, float seconds = 5f)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done() && sw.Elapsed.TotalSeconds < seconds)
			Host.RunFor(0.02f);
		return done();
	}

	//-- an object's path: its parents' names, then its own
	public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	//-- the active button whose path ends in path (its name, or its last names; of several the nth from 1, else the only one),
	//   clicked as a pointer does, then the frames given run
	public static void Click(string path, int nth = 0, int frames = 2)
	{
		Button[] buttons = Object.FindObjectsOfType<Button>().Where(b => b.isActiveAndEnabled && (b.name == path || PathOf(b.transform).EndsWith("/" + path))).ToArray();
		Click(nth == 0 ? buttons.Single() : buttons[nth - 1], frames);
	}

	//-- a button clicked as the host clicks (a touch on it), then the frames given run
	public static void Click(Button button, int frames = 2)
	{
		Host.Click(button);
		Host.RunFrames(frames);
	}

	//-- the text of the Text whose path ends in path (its name, or its last names); null if there is none
	public static string Text(string path)
	{
		return Object.FindObjectsOfType<Text>().SingleOrDefault(t => t.name == path || PathOf(t.transform).EndsWith("/" + path))?.text;
	}
}
