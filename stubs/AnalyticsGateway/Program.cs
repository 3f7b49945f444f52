// Plain stand-in of the analytics gateway (not the real service): listens on 127.0.0.1 on the port given, accepts the
// requests that 002_RaldaVo's UHNetwork sends (session open as a JSON body, session close as a multipart form with the
// JSON in field "d" and the gzip action flow "session.dat" in field "f", screenshot and object images, the screenshot
// list), stores each request as one file under a folder (plus the unpacked action flow when the body carries gzip),
// and answers with the JSON the SDK reads as success: {"serverTime":…,"status":"OK",…}.
//   dotnet run --project stubs/AnalyticsGateway -- PORT [FOLDER]      (FOLDER defaults to ./gateway-data)
using System;
using System.Threading;

namespace AnalyticsGateway
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int port) || port <= 0 || port > 65535)
			{
				Console.Error.WriteLine("usage: AnalyticsGateway PORT [FOLDER]");
				return 2;
			}
			string folder = args.Length > 1 ? args[1] : "gateway-data";

			using (Gateway gateway = new Gateway(port, folder))
			{
				gateway.Log = Console.WriteLine;
				gateway.Start();
				Console.WriteLine("gateway: listening on http://127.0.0.1:" + port + "/, storing under " + gateway.Folder);

				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
				stop.WaitOne();
			}
			return 0;
		}
	}
}
