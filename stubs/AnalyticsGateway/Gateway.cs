// Plain stand-in of the analytics gateway: the listener, the store and the replies (see Program.cs). Tests and tools can
// run it in-process: new Gateway(port, folder).Start(), then read Received.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;

namespace AnalyticsGateway
{
	/// <summary>One request the gateway took: where it is stored and what it carried.</summary>
	public class ReceivedRequest
	{
		public int Number;
		public string Method;
		public string Path;
		/// <summary>session-open, session-close, screenshot-list, screenshot, object-image, app-icon, session-screenshot, scroll-screenshot, referrer, unknown.</summary>
		public string Kind;
		public string ContentType;
		public byte[] Body;
		/// <summary>The JSON of the request: the raw body, or field "d" of a form.</summary>
		public string Json;
		/// <summary>The unpacked text of a gzip body or gzip file part ("session.dat"), else null.</summary>
		public string Unpacked;
		public Dictionary<string, string> Fields = new Dictionary<string, string>();
		public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
		public string StoredAt;
		public string Reply;
	}

	public class Gateway : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly object gate = new object();
		readonly List<ReceivedRequest> received = new List<ReceivedRequest>();
		Thread thread;
		int count;

		public int Port { get; private set; }
		public string Folder { get; private set; }
		public Action<string> Log;

		public Gateway(int port, string folder)
		{
			Port = port;
			Folder = Path.GetFullPath(folder);
			listener.Prefixes.Add("http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/");
		}

		/// <summary>A copy of what has arrived so far, in order.</summary>
		public List<ReceivedRequest> Received { get { lock (gate) return new List<ReceivedRequest>(received); } }

		/// <summary>Waits until a request of that kind has arrived, or the time is up.</summary>
		public ReceivedRequest WaitFor(string kind, TimeSpan timeout)
		{
			DateTime end = DateTime.UtcNow + timeout;
			lock (gate)
			{
				while (true)
				{
					ReceivedRequest found = received.Find(r => r.Kind == kind);
					if (found != null) return found;
					TimeSpan left = end - DateTime.UtcNow;
					if (left <= TimeSpan.Zero) return null;
					Monitor.Wait(gate, left);
				}
			}
		}

		public void Start()
		{
			Directory.CreateDirectory(Folder);
			// numbering goes on after what an earlier run stored in the same folder
			count = Directory.GetFiles(Folder, "*.http").Length;
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "AnalyticsGateway" };
			thread.Start();
		}

		public void Stop()
		{
			if (!listener.IsListening) return;
			listener.Stop();
			thread?.Join(2000);
		}

		public void Dispose() { Stop(); listener.Close(); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				try { Handle(context); }
				catch (Exception e)
				{
					Log?.Invoke("gateway: " + e.Message);
					try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { }
				}
			}
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			MemoryStream body = new MemoryStream();
			request.InputStream.CopyTo(body);

			ReceivedRequest r = new ReceivedRequest
			{
				Number = Interlocked.Increment(ref count),
				Method = request.HttpMethod,
				Path = request.Url.AbsolutePath,
				ContentType = request.ContentType ?? "",
				Body = body.ToArray(),
			};
			r.Kind = KindOf(r.Path);
			Read(r);

			int status = r.Kind == "unknown" ? 404 : 200;
			r.Reply = ReplyFor(r.Kind);
			Store(r, request);

			byte[] reply = Encoding.UTF8.GetBytes(r.Reply);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();

			Log?.Invoke(string.Format(CultureInfo.InvariantCulture, "gateway: #{0} {1} {2} {3} ({4} bytes{5}) -> {6}",
				r.Number, r.Method, r.Path, r.Kind, r.Body.Length,
				r.Unpacked != null ? ", " + CountLines(r.Unpacked) + " actions unpacked" : "", status));

			lock (gate)
			{
				received.Add(r);
				Monitor.PulseAll(gate);
			}
		}

		//---------------------------------------------------------------- routes (UHNetCommon's URL formats)
		// {host}/v2/a/{apiKey}/s/{deviceId}/{uuid}        session open
		// {host}/v2/a/{apiKey}/s/{deviceId}/{uuid}/c      session close
		// {host}/v2/a/{apiKey}/s/{deviceId}/{uuid}/v      screenshot of a session
		// {host}/v2/a/{apiKey}/g   screenshot list    /v screenshot    /o object image    /i app icon
		// {host}/v2/a/{apiKey}/sv/{id}   scroll screenshot    {host}/v2/a/{apiKey}/rf/{deviceId}   referrer
		public static string KindOf(string path)
		{
			string[] p = path.Trim('/').Split('/');
			if (p.Length < 4 || p[0] != "v2" || p[1] != "a") return "unknown";
			switch (p[3])
			{
				case "s":
					if (p.Length == 6) return "session-open";
					if (p.Length == 7 && p[6] == "c") return "session-close";
					if (p.Length == 7 && p[6] == "v") return "session-screenshot";
					return "unknown";
				case "g": return p.Length == 4 ? "screenshot-list" : "unknown";
				case "v": return p.Length == 4 ? "screenshot" : "unknown";
				case "o": return p.Length == 4 ? "object-image" : "unknown";
				case "i": return p.Length == 4 ? "app-icon" : "unknown";
				case "sv": return p.Length == 5 ? "scroll-screenshot" : "unknown";
				case "rf": return p.Length == 5 ? "referrer" : "unknown";
				default: return "unknown";
			}
		}

		// What the SDK reads: UHResponse {serverTime, status}; "OK" is success. Session open adds SessionOpenRes's fields
		// (transportMethod 'o' = send on any network, Constants.TRANSPER_STRATEGY_STRING_ALL), session close SessionCloseRes's
		// q, the screenshot list GetScreenshotListRes's method/take/lists (empty: nothing collected yet).
		static string ReplyFor(string kind)
		{
			string now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture);
			switch (kind)
			{
				case "session-open":
					return "{\"serverTime\":" + now + ",\"status\":\"OK\",\"syncTime\":" + now + ",\"transportConst\":\"\",\"transportMethod\":\"o\",\"message\":\"\"}";
				case "session-close":
					return "{\"serverTime\":" + now + ",\"status\":\"OK\",\"q\":0}";
				case "screenshot-list":
					return "{\"serverTime\":" + now + ",\"status\":\"OK\",\"method\":1,\"take\":0,\"screenList\":[],\"screenObjectList\":[]}";
				case "unknown":
					return "{\"serverTime\":" + now + ",\"status\":\"NOT_FOUND\"}";
				default:
					return "{\"serverTime\":" + now + ",\"status\":\"OK\"}";
			}
		}

		//---------------------------------------------------------------- reading the body
		static void Read(ReceivedRequest r)
		{
			string boundary = Boundary(r.ContentType);
			if (boundary != null)
			{
				foreach (Part part in Parts(r.Body, boundary))
				{
					if (part.FileName == null) r.Fields[part.Name] = Encoding.UTF8.GetString(part.Data);
					else
					{
						r.Files[part.Name] = part.Data;
						if (IsGzip(part.Data)) r.Unpacked = Gunzip(part.Data);
					}
				}
				string json;
				if (r.Fields.TryGetValue("d", out json)) r.Json = json;
			}
			else if (IsGzip(r.Body)) r.Unpacked = Gunzip(r.Body);
			else r.Json = Encoding.UTF8.GetString(r.Body);
		}

		static bool IsGzip(byte[] data) { return data != null && data.Length > 2 && data[0] == 0x1f && data[1] == 0x8b; }

		public static string Gunzip(byte[] data)
		{
			using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
				return reader.ReadToEnd();
		}

		static string Boundary(string contentType)
		{
			if (!contentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase)) return null;
			foreach (string item in contentType.Split(';'))
			{
				string t = item.Trim();
				if (t.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase)) return t.Substring(9).Trim('"');
			}
			return null;
		}

		class Part
		{
			public string Name = "";
			public string FileName;
			public string ContentType;
			public byte[] Data;
		}

		// multipart/form-data (RFC 7578): parts between "--boundary" lines, each with headers, a blank line and the data.
		static List<Part> Parts(byte[] body, string boundary)
		{
			List<Part> parts = new List<Part>();
			byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
			int at = IndexOf(body, delimiter, 0);
			while (at >= 0)
			{
				int start = at + delimiter.Length;
				if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
				start = SkipLine(body, start);
				int next = IndexOf(body, delimiter, start);
				if (next < 0) break;
				int end = next;
				if (end >= 2 && body[end - 2] == '\r' && body[end - 1] == '\n') end -= 2;
				else if (end >= 1 && body[end - 1] == '\n') end -= 1;

				Part part = new Part();
				int pos = start;
				while (pos < end)
				{
					int lineEnd = IndexOf(body, new byte[] { (byte)'\n' }, pos);
					if (lineEnd < 0 || lineEnd > end) lineEnd = end;
					string line = Encoding.UTF8.GetString(body, pos, lineEnd - pos).TrimEnd('\r');
					pos = Math.Min(lineEnd + 1, end);
					if (line.Length == 0) break;
					int colon = line.IndexOf(':');
					if (colon < 0) continue;
					string name = line.Substring(0, colon).Trim();
					string value = line.Substring(colon + 1).Trim();
					if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) part.ContentType = value;
					else if (name.Equals("Content-Disposition", StringComparison.OrdinalIgnoreCase))
					{
						part.Name = Parameter(value, "name") ?? "";
						part.FileName = Parameter(value, "filename");
					}
				}
				part.Data = new byte[Math.Max(0, end - pos)];
				Buffer.BlockCopy(body, pos, part.Data, 0, part.Data.Length);
				parts.Add(part);
				at = next;
			}
			return parts;
		}

		static string Parameter(string header, string name)
		{
			foreach (string item in header.Split(';'))
			{
				string t = item.Trim();
				int eq = t.IndexOf('=');
				if (eq > 0 && t.Substring(0, eq).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
					return t.Substring(eq + 1).Trim().Trim('"');
			}
			return null;
		}

		static int SkipLine(byte[] data, int pos)
		{
			while (pos < data.Length && data[pos] != '\n') pos++;
			return Math.Min(pos + 1, data.Length);
		}

		static int IndexOf(byte[] data, byte[] pattern, int from)
		{
			for (int i = from; i <= data.Length - pattern.Length; i++)
			{
				int k = 0;
				while (k < pattern.Length && data[i + k] == pattern[k]) k++;
				if (k == pattern.Length) return i;
			}
			return -1;
		}

		static int CountLines(string text)
		{
			int n = 0;
			foreach (string line in text.Split('\n')) if (line.Trim().Length > 0) n++;
			return n;
		}

		//---------------------------------------------------------------- the store
		// NNNNNN-kind.http: the request as it came (request line, headers, blank line, body);
		// NNNNNN-kind.session.json: the unpacked gzip action flow, one JSON action a line, when there is one.
		void Store(ReceivedRequest r, HttpListenerRequest request)
		{
			string stem = Path.Combine(Folder, r.Number.ToString("D6", CultureInfo.InvariantCulture) + "-" + r.Kind);
			using (FileStream file = File.Create(stem + ".http"))
			{
				StringBuilder head = new StringBuilder();
				head.Append(r.Method).Append(' ').Append(request.RawUrl).Append(" HTTP/").Append(request.ProtocolVersion).Append("\r\n");
				foreach (string key in request.Headers.AllKeys) head.Append(key).Append(": ").Append(request.Headers[key]).Append("\r\n");
				head.Append("\r\n");
				byte[] h = Encoding.UTF8.GetBytes(head.ToString());
				file.Write(h, 0, h.Length);
				file.Write(r.Body, 0, r.Body.Length);
			}
			r.StoredAt = stem + ".http";
			if (r.Unpacked != null) File.WriteAllText(stem + ".session.json", r.Unpacked, new UTF8Encoding(false));
		}
	}
}
