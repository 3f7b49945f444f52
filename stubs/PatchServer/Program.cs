// Plain stand-in of the patch server (CDN, not the real one): serves FOLDER over HTTP on 127.0.0.1:PORT until Ctrl+C.
// The client finds it through the setting 001_Match/Resources/patch_config.json ("url": "http://127.0.0.1:PORT/").
//   dotnet run --project stubs/PatchServer -- PORT [FOLDER]      (FOLDER defaults to ./patch-data)
using System;
using System.IO;
using System.Threading;

namespace PatchServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int port) || port < 0 || port > 65535)
			{
				Console.Error.WriteLine("usage: PatchServer PORT [FOLDER]");
				return 2;
			}
			string folder = args.Length > 1 ? args[1] : "patch-data";
			if (!Directory.Exists(folder))
			{
				Console.Error.WriteLine("patch server: no folder " + Path.GetFullPath(folder));
				return 2;
			}

			using (FolderServer server = new FolderServer(port, folder))
			{
				server.Log = Console.WriteLine;
				server.Start();
				Console.WriteLine("patch server: serving " + server.Folder + " on " + server.BaseURL);

				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
				stop.WaitOne();
			}
			return 0;
		}
	}
}
