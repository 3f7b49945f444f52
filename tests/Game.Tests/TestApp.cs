using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

// What the tests share: a free loopback port, and a new app's singleton (the process, and so the singleton, outlives a test's app)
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
}
