// Plain stand-in of the patch server (CDN, not the real one): answers GET and HEAD on 127.0.0.1:PORT with the files of
// one folder (the URL path is the path under the folder; nothing outside it is served), 404 for what is not there.
// Each request is logged through Log. Port 0 takes a free port (Port tells which).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PatchServer
{
	public sealed class FolderServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		Thread thread;

		public string Folder { get; }
		public int Port { get; }
		public Action<string> Log { get; set; }
		public int RequestCount { get { return requestCount; } }
		int requestCount;

		public FolderServer(int port, string folder)
		{
			Folder = Path.GetFullPath(folder);
			Port = port != 0 ? port : FreePort();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		}

		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public string BaseURL { get { return "http://127.0.0.1:" + Port + "/"; } }

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "PatchServer" };
			thread.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		void Answer(HttpListenerContext context)
		{
			Interlocked.Increment(ref requestCount);
			HttpListenerResponse response = context.Response;
			try
			{
				string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
				string path = Path.GetFullPath(Path.Combine(Folder, relative));
				bool inside = path.StartsWith(Folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal);
				bool get = context.Request.HttpMethod == "GET", head = context.Request.HttpMethod == "HEAD";

				if (!get && !head) response.StatusCode = 405;
				else if (!inside || !File.Exists(path)) response.StatusCode = 404;
				else
				{
					byte[] data = File.ReadAllBytes(path);
					response.StatusCode = 200;
					response.ContentType = "application/octet-stream";
					response.ContentLength64 = data.Length;
					if (get) response.OutputStream.Write(data, 0, data.Length);
				}
				Log?.Invoke(string.Format("patch server: {0} /{1} {2}", context.Request.HttpMethod, relative, response.StatusCode));
			}
			catch (Exception e)
			{
				Log?.Invoke("patch server: " + e.Message);
				try { response.StatusCode = 500; } catch (Exception) { }
			}
			finally
			{
				try { response.Close(); } catch (Exception) { }
			}
		}

		public void Dispose()
		{
			try { listener.Stop(); listener.Close(); } catch (Exception) { }
		}
	}
}
