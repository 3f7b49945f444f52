// Game-server stand-in (plain, not the real server) on 127.0.0.1: it answers a request R_X with the reply A_X of the same name
// (return code 0, then the payload of replies/A_X.txt, else zero bytes), sends the pushes a reply file names right after that
// reply (Push sends one to every client), and gives no reply to notifications (N_). Any protocol family is answered, so another
// instance with its own replies folder plays the match server or the championship server; a match's own packets
// (N_PLAYER_STATUS, N_MATCH_*) go to its match-server role (MatchRole.cs). Frames as the game's
// Net/PacketWriter.cs describes (Net.PacketFrame, shared).
using Net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServerStandIn
{
	public class GameServer : IDisposable
	{
		/// <summary>A packet as the stand-in read it (the body decrypted).</summary>
		public class Received
		{
			public int protocol;
			public string name;
			public byte encrypt;
			public byte[] body;
		}

		public readonly string repliesDir;
		public int port { get; private set; }
		public readonly ConcurrentQueue<Received> received = new ConcurrentQueue<Received>();
		public event Action<Received> onReceive;
		public Action<string> log = Console.WriteLine;

		TcpListener listener;
		Thread acceptThread;
		readonly Dictionary<TcpClient, int> clients = new Dictionary<TcpClient, int>();	// each client and the id of its last packet (its family)
		readonly ConcurrentDictionary<string, string> files = new ConcurrentDictionary<string, string>();	// a reply or push's file, once a `then` line moved it on
		volatile bool running;
		readonly MatchRole match;

		public GameServer(int port, string repliesDir)
		{
			this.port = port;
			this.repliesDir = repliesDir;
			match = new MatchRole(this);
		}

		/// <summary>Listens on 127.0.0.1 (port 0 takes a free one; see port).</summary>
		public void Start()
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			running = true;
			acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
			acceptThread.Start();
			Log("listening on 127.0.0.1:{0}, replies from {1}", port, repliesDir);
		}

		public void Stop()
		{
			running = false;
			try { listener?.Stop(); } catch { }
			lock (clients)
			{
				foreach (TcpClient c in clients.Keys) try { c.Close(); } catch { }
				clients.Clear();
			}
		}

		public void Dispose() { Stop(); }

		void AcceptLoop()
		{
			while (running)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch { break; }
				client.NoDelay = true;
				lock (clients) clients[client] = 0;
				new Thread(() => ClientLoop(client)) { IsBackground = true, Name = "GameServer client" }.Start();
			}
		}

		void ClientLoop(TcpClient client)
		{
			string who = client.Client.RemoteEndPoint?.ToString();
			Log("client {0} connected", who);
			NetworkStream stream = client.GetStream();
			try
			{
				int protocol; byte encrypt; byte[] body;
				while (PacketFrame.Read(stream, out protocol, out encrypt, out body))
				{
					Received r = new Received { protocol = protocol, name = NameOf(protocol), encrypt = encrypt, body = body };
					lock (clients) clients[client] = protocol;
					received.Enqueue(r);
					onReceive?.Invoke(r);
					Log("< {0} ({1}{2} bytes){3}", r.name, encrypt == (byte)PACKET_ENCRYPT_TYPE.pET_AES ? "AES, " : "", body.Length,
						body.Length > 0 && body.Length <= 64 ? ": " + BitConverter.ToString(body) : "");
					Answer(stream, r);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidDataException || e is SocketException)
			{
				if (running) Log("client {0}: {1}", who, e.Message);
			}
			lock (clients) clients.Remove(client);
			client.Close();
			Log("client {0} disconnected", who);
		}

		void Answer(NetworkStream stream, Received r)
		{
			if (PacketFrame.FamilyOf(r.protocol) == PacketFrame.Family.Match && match.OnPacket(stream, r))
				return;
			if (r.name.StartsWith("N_"))
				return;
			if (!r.name.StartsWith("R_"))
			{
				Log("  {0} is not a request: no answer", r.name);
				return;
			}

			string replyName = "A_" + r.name.Substring(2);
			int replyId;
			if (!IdOf(r.protocol, replyName, out replyId))
			{
				Log("  no {0} in the protocol: no answer", replyName);
				return;
			}
			ReplyFile reply = LoadReply(replyName);
			if (r.name.EndsWith("_INGAME_PLAYER_CHANGE"))
				reply.payload = r.body;		// the change the client asked for, in its request's layout (side, count, out / in cards)
			Send(stream, replyId, Body(replyName, reply), replyName, reply.result);

			foreach (string push in reply.pushes)
				SendPush(stream, r.protocol, push);
		}

		/// <summary>Sends the push NAME (payload replies/NAME.txt) to every connected client, as the server does unasked.</summary>
		public void Push(string name)
		{
			KeyValuePair<TcpClient, int>[] all;
			lock (clients) all = new List<KeyValuePair<TcpClient, int>>(clients).ToArray();
			if (all.Length == 0)
				Log("push {0}: no client connected", name);
			foreach (KeyValuePair<TcpClient, int> c in all)
				try { SendPush(c.Key.GetStream(), c.Value, name); }
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { Log("push {0}: {1}", name, e.Message); }
		}

		//-- a push of the client's family, else of the family that names it
		void SendPush(NetworkStream stream, int sameFamily, string name)
		{
			int id;
			if (IdOf(sameFamily, name, out id) || IdOf(1000, name, out id) || IdOf(10000, name, out id) || IdOf(12000, name, out id))
			{
				ReplyFile reply = LoadReply(name);
				if (name == "E_NETOWRKMATCH_MATCH_ENTER")
					match.OnRoom(reply.payload, reply.room);
				Send(stream, id, Body(name, reply), name, reply.result);
			}
			else
				Log("  no {0} in the protocol: not pushed", name);
		}

		/// <summary>A match packet made here (not from a file) to one client, to every client, or to all but one.</summary>
		public void Send(NetworkStream to, string name, byte[] body)
		{
			int id;
			IdOf(10000, name, out id);
			try { Send(to, id, body, name, 0); }
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { Log("{0}: {1}", name, e.Message); }
		}

		public void SendAll(string name, byte[] body) { SendOthers(null, name, body); }

		public void SendOthers(NetworkStream but, string name, byte[] body)
		{
			List<TcpClient> all;
			lock (clients) all = new List<TcpClient>(clients.Keys);
			foreach (TcpClient c in all)
				if (c.Connected && c.GetStream() != but)
					Send(c.GetStream(), name, body);
		}

		//-- a reply's body: the return code, then the payload (an A_ packet pushed unasked carries its code as well)
		static byte[] Body(string name, ReplyFile reply)
		{
			if (!name.StartsWith("A_"))
				return reply.payload;
			byte[] body = new byte[2 + reply.payload.Length];
			body[0] = (byte)reply.result;
			body[1] = (byte)(reply.result >> 8);
			Buffer.BlockCopy(reply.payload, 0, body, 2, reply.payload.Length);
			return body;
		}

		void Send(NetworkStream stream, int protocol, byte[] body, string name, ushort result)
		{
			byte[] frame = PacketFrame.Build(protocol, (byte)PACKET_ENCRYPT_TYPE.pET_NONE, body);
			lock (stream)
			{
				stream.Write(frame, 0, frame.Length);
				stream.Flush();
			}
			Log("> {0}{1} ({2} bytes)", name, result != 0 ? " result " + result : "", body.Length);
		}

		/// <summary>The reply or push of this name: replies/NAME.txt (or the file a `then` line named), else zeros.</summary>
		public ReplyFile LoadReply(string name)
		{
			string path = repliesDir == null ? null : Path.Combine(repliesDir, files.GetValueOrDefault(name, name) + ".txt");
			if (path == null || !File.Exists(path))
				return ReplyFile.Zero();
			ReplyFile reply = ReplyFile.Load(path);
			foreach (KeyValuePair<string, string> then in reply.thens)
				files[then.Key] = then.Value;
			return reply;
		}

		public static string NameOf(int protocol)
		{
			switch (PacketFrame.FamilyOf(protocol))
			{
				case PacketFrame.Family.Game: return ((PROTOCOL_TYPE)protocol).ToString();
				case PacketFrame.Family.Match: return ((PROTOCOL_TYPE_AX)protocol).ToString();
				case PacketFrame.Family.Client: return ((PROTOCOL_TYPE_CX)protocol).ToString();
				case PacketFrame.Family.Champ: return ((PROTOCOL_TYPE_CHX)protocol).ToString();
				default: return protocol.ToString();
			}
		}

		/// <summary>The id of a name in the family of another id (A_X beside R_X).</summary>
		static bool IdOf(int sameFamily, string name, out int id)
		{
			id = 0;
			Type type;
			switch (PacketFrame.FamilyOf(sameFamily))
			{
				case PacketFrame.Family.Game: type = typeof(PROTOCOL_TYPE); break;
				case PacketFrame.Family.Match: type = typeof(PROTOCOL_TYPE_AX); break;
				case PacketFrame.Family.Client: type = typeof(PROTOCOL_TYPE_CX); break;
				case PacketFrame.Family.Champ: type = typeof(PROTOCOL_TYPE_CHX); break;
				default: return false;
			}
			if (!Enum.IsDefined(type, name))
				return false;
			id = Convert.ToInt32(Enum.Parse(type, name));
			return true;
		}

		void Log(string format, params object[] args)
		{
			log?.Invoke("[GameServer] " + string.Format(format, args));
		}
	}
}
