// Plain stand-in of the patch server's FTP side (not the real one): serves a folder read-only over FTP on 127.0.0.1, passive
// mode, one account. Enough of RFC 959 for a download: USER, PASS, PWD, CWD, TYPE, PASV, SIZE, RETR, QUIT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PatchServer
{
	public sealed class FtpServer : IDisposable
	{
		readonly TcpListener listener;
		readonly string user, password;

		public string Folder { get; }
		public Action<string> Log { get; set; }

		public FtpServer(int port, string folder, string user, string password)
		{
			Folder = Path.GetFullPath(folder);
			listener = new TcpListener(IPAddress.Loopback, port);
			this.user = user;
			this.password = password;
		}

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
		public string BaseURL { get { return "ftp://127.0.0.1:" + Port + "/"; } }

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					TcpClient client;
					try { client = listener.AcceptTcpClient(); }
					catch (Exception) { return; }
					ThreadPool.QueueUserWorkItem(_ => Session(client));
				}
			}) { IsBackground = true, Name = "FtpServer" }.Start();
		}

		void Session(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
			{
				Action<string> reply = text => { byte[] b = Encoding.UTF8.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); };
				string dir = "/", name = null;
				bool loggedIn = false;
				TcpListener passive = null;
				reply("220 patch server");
				try
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						int space = line.IndexOf(' ');
						string cmd = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
						string arg = space < 0 ? string.Empty : line.Substring(space + 1);
						if (cmd != "USER" && cmd != "PASS" && cmd != "QUIT" && !loggedIn) { reply("530 not logged in"); continue; }
						switch (cmd)
						{
							case "USER": name = arg; reply("331 password please"); break;
							case "PASS":
								loggedIn = name == user && arg == password;
								Log?.Invoke("ftp: login " + name + (loggedIn ? "" : " refused"));
								reply(loggedIn ? "230 logged in" : "530 login incorrect");
								break;
							case "PWD": reply("257 \"" + dir + "\""); break;
							case "CWD":
								string to = Combine(dir, arg);
								if (Directory.Exists(Local(to))) { dir = to.EndsWith("/") ? to : to + "/"; reply("250 ok"); }
								else reply("550 no such folder");
								break;
							// TYPE, MODE, STRU and OPTS get 200 without changing anything, so RETR
							// always sends the file's bytes unchanged, even after TYPE A, where a
							// standard FTP server converts line endings for an ASCII transfer.
							case "TYPE": case "OPTS": case "MODE": case "STRU": reply("200 ok"); break;
							case "PASV":
								passive?.Stop();
								passive = new TcpListener(IPAddress.Loopback, 0);
								passive.Start();
								int p = ((IPEndPoint)passive.LocalEndpoint).Port;
								reply(string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", p >> 8, p & 255));
								break;
							case "SIZE":
								string sized = Local(Combine(dir, arg));
								reply(File.Exists(sized) ? "213 " + new FileInfo(sized).Length : "550 no such file");
								break;
							case "RETR":
								string file = Local(Combine(dir, arg));
								if (!File.Exists(file) || passive == null) { reply(passive == null ? "425 use PASV first" : "550 no such file"); break; }
								reply("150 sending " + arg);
								using (TcpClient data = passive.AcceptTcpClient())
								using (NetworkStream ds = data.GetStream())
								using (FileStream fs = File.OpenRead(file))
									fs.CopyTo(ds);
								passive.Stop();
								passive = null;
								Log?.Invoke("ftp: RETR " + Combine(dir, arg));
								reply("226 done");
								break;
							case "QUIT": reply("221 bye"); return;
							// Any other command, LIST and NLST included, gets 502, so a client can
							// fetch only files whose names it already knows.
							default: reply("502 not implemented"); break;
						}
					}
				}
				catch (IOException) { }
				finally { passive?.Stop(); }
			}
		}

		static string Combine(string dir, string path) { return path.StartsWith("/") ? path : dir + path; }

		//-- a path of the FTP tree in the folder; nothing outside it
		string Local(string path)
		{
			string full = Path.GetFullPath(Path.Combine(Folder, path.TrimStart('/')));
			return full.StartsWith(Folder) ? full : Path.Combine(Folder, "-");
		}

		public void Dispose() { listener.Stop(); }
	}
}
