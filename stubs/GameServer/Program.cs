// Game-server stand-in (plain, not the real server): `dotnet run --project stubs/GameServer -- [PORT] [--replies DIR]`.
// PORT defaults to the port of 001_Match/Resources/server_config.json; replies default to replies/ beside the program.
// A line `push NAME` on standard input sends the packet NAME (payload replies/NAME.txt) to every connected client.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 0;
			string replies = Path.Combine(AppContext.BaseDirectory, "replies");
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--replies" && i + 1 < args.Length) replies = args[++i];
				else if (!int.TryParse(args[i], out port)) { Console.Error.WriteLine("usage: GameServer [PORT] [--replies DIR]"); return 2; }
			}
			if (port == 0)
				port = ConfigPort();

			GameServer server = new GameServer(port, replies);
			server.Start();
			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					string[] word = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					if (word.Length == 2 && word[0] == "push") server.Push(word[1]);
					else if (word.Length > 0) Console.Error.WriteLine("commands: push NAME");
				}
			}) { IsBackground = true, Name = "GameServer input" }.Start();
			quit.WaitOne();
			server.Stop();
			return 0;
		}

		/// <summary>The serverPort of server_config.json (copied beside the program).</summary>
		static int ConfigPort()
		{
			string path = Path.Combine(AppContext.BaseDirectory, "server_config.json");
			if (File.Exists(path))
			{
				Match m = Regex.Match(File.ReadAllText(path), "\"serverPort\"\\s*:\\s*\"?(\\d+)");
				if (m.Success) return int.Parse(m.Groups[1].Value);
			}
			return 17001;
		}
	}
}
