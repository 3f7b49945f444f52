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

	public static void NewSingleton<T>() where T : class, new()
	{
		typeof(Singleton<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}
