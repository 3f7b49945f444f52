using Net;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

//-- Desc : the game's connections: the game server (GSERVER), the match server (ASERVER) and the champ matching server (CHAMPSERVER).
//          Each connection reads its packets on a background thread (format: the top of Net/PacketWriter.cs) and queues them;
//          Update, called each frame by the NetworkManagerPump that Initialize sets up, hands them on the main thread to the
//          receiver registered for their family: PROTOCOL_TYPE, PROTOCOL_TYPE_AX or PROTOCOL_TYPE_CHX. Connect results come the same way.
public class NetworkManager
{
	//-- the one manager (Singleton<NetworkManager>.Inst)
	public static NetworkManager Inst { get { return Singleton<NetworkManager>.Inst; } }

	class Connection
	{
		public Connection(SERVER_TYPE type)
		{
			this.type = type;
			status = CONNECTION_STATUS.eCS_WAIT;
		}

		public readonly SERVER_TYPE type;
		public string ip;
		public ushort port;
		public TcpClient client;
		public NetworkStream stream;
		public int generation;								// a new connect makes the threads of the old one stale
		public volatile CONNECTION_STATUS status;
		public readonly object sync = new object();
		public System.IO.MemoryStream group;				// grouped packets waiting for the next send
	}

	public NetworkManager()
	{
		connections = new Connection[(int)SERVER_TYPE.SERVER_MAX];
		for (int i = 0; i < connections.Length; i++)
			connections[i] = new Connection((SERVER_TYPE)i);
		connectTimeout = 5000;
		isLog = true;
	}

	#region Initialize

	//-- a fresh start: no connection, nothing queued, and the pump that calls Update each frame.
	//   owner : the object that carries the pump; null makes one of its own that is kept between scenes
	public void Initialize(GameObject owner = null)
	{
		for (int i = 0; i < connections.Length; i++)
			Close(connections[i], CONNECTION_STATUS.eCS_WAIT);

		Action dropped;
		while (queue.TryDequeue(out dropped)) { }

		if (pump == null)
		{
			if (owner == null)
			{
				owner = new GameObject("NetworkManager");
				UnityEngine.Object.DontDestroyOnLoad(owner);
			}
			pump = owner.GetComponent<NetworkManagerPump>();
			if (pump == null)
				pump = owner.AddComponent<NetworkManagerPump>();
		}
		mainThreadID = Thread.CurrentThread.ManagedThreadId;
	}

	#endregion

	#region Connection

	public void UpdateAddress(SERVER_TYPE serverType, string ip, ushort port)
	{
		Connection conn = Get(serverType);
		if (conn == null)
			return;
		conn.ip = ip;
		conn.port = port;
		LOG("{0} address {1}:{2}", serverType, ip, port);
	}

	//-- connects in the background; callback gets the result on the main thread. A connection that is open is closed first.
	public void ConnectToServerEx(NetworkCallBack.OnConnectResult callback, SERVER_TYPE serverType)
	{
		Connection conn = Get(serverType);
		if (conn == null)
		{
			Post(() => { if (callback != null) callback(new NetworkResult(serverType, false, "invalid server type")); });
			return;
		}

		Close(conn, CONNECTION_STATUS.eCS_WAIT);

		int generation;
		string ip;
		ushort port;
		lock (conn.sync)
		{
			generation = ++conn.generation;
			conn.status = CONNECTION_STATUS.eCS_CONNECTING;
			ip = conn.ip;
			port = conn.port;
		}

		LOG("{0} connecting to {1}:{2}", serverType, ip, port);

		Thread thread = new Thread(() => ConnectThread(conn, generation, ip, port, callback));
		thread.IsBackground = true;
		thread.Name = "Net connect " + serverType;
		thread.Start();
	}

	public bool IsConnected(SERVER_TYPE serverType)
	{
		Connection conn = Get(serverType);
		return conn != null && conn.status == CONNECTION_STATUS.eCS_CONNECTED;
	}

	public CONNECTION_STATUS GetStatus(SERVER_TYPE serverType)
	{
		Connection conn = Get(serverType);
		return (conn != null) ? conn.status : CONNECTION_STATUS.eCS_INVALID;
	}

	public void Disconnect(SERVER_TYPE serverType)
	{
		Connection conn = Get(serverType);
		if (conn == null)
			return;
		if (conn.client != null)
			LOG("{0} disconnect", serverType);
		Close(conn, CONNECTION_STATUS.eCS_DISCONNECTED);
	}

	public void DisconnectAll()
	{
		for (int i = 0; i < connections.Length; i++)
			Disconnect((SERVER_TYPE)i);
	}

	void ConnectThread(Connection conn, int generation, string ip, ushort port, NetworkCallBack.OnConnectResult callback)
	{
		TcpClient client = null;
		string error = null;
		try
		{
			if (string.IsNullOrEmpty(ip) || port == 0)
				throw new InvalidOperationException("no address (UpdateAddress)");

			client = new TcpClient();
			client.NoDelay = true;
			if (!client.ConnectAsync(ip, port).Wait(connectTimeout))
				throw new TimeoutException(string.Format("no answer in {0} ms", connectTimeout));
		}
		catch (Exception e)
		{
			Exception inner = (e is AggregateException && e.InnerException != null) ? e.InnerException : e;
			error = inner.Message;
			if (client != null)
				client.Close();
			client = null;
		}

		bool isCurrent;
		lock (conn.sync)
		{
			isCurrent = (generation == conn.generation);
			if (isCurrent)
			{
				if (client != null)
				{
					conn.client = client;
					conn.stream = client.GetStream();
					conn.group = null;
					conn.status = CONNECTION_STATUS.eCS_CONNECTED;
				}
				else
				{
					conn.status = CONNECTION_STATUS.eCS_DISCONNECTED;
				}
			}
		}

		if (!isCurrent)
		{
			// Disconnect or another connect came first
			if (client != null)
				client.Close();
			return;
		}

		NetworkResult result = new NetworkResult(conn.type, client != null, error);
		Post(() =>
		{
			if (result.bResult)
				LOG("{0} connected to {1}:{2}", conn.type, ip, port);
			else
				Debug.LogWarningFormat("[NET] {0} connect to {1}:{2} failed: {3}", conn.type, ip, port, error);
			if (callback != null)
				callback(result);
		});

		if (client != null)
			ReceiveLoop(conn, generation, conn.stream);
	}

	//-- the connection's thread after connecting: reads frames until the stream ends
	void ReceiveLoop(Connection conn, int generation, NetworkStream stream)
	{
		string reason = "closed by the server";
		try
		{
			int protocol;
			byte encrypt;
			byte[] body;
			while (PacketFrame.Read(stream, out protocol, out encrypt, out body))
			{
				PacketRead reader = new PacketRead(protocol, body);
				SERVER_TYPE from = conn.type;
				Post(() => Dispatch(from, reader));
			}
		}
		catch (Exception e)
		{
			reason = e.Message;
		}

		bool isCurrent;
		lock (conn.sync)
		{
			isCurrent = (generation == conn.generation && conn.status == CONNECTION_STATUS.eCS_CONNECTED);
			if (isCurrent)
			{
				conn.status = CONNECTION_STATUS.eCS_DISCONNECTED;
				if (conn.client != null)
					conn.client.Close();
				conn.client = null;
				conn.stream = null;
			}
		}
		if (isCurrent)
			Post(() => Debug.LogWarningFormat("[NET] {0} disconnected: {1}", conn.type, reason));
	}

	void Close(Connection conn, CONNECTION_STATUS status)
	{
		lock (conn.sync)
		{
			conn.generation++;
			if (conn.client != null)
				conn.client.Close();
			conn.client = null;
			conn.stream = null;
			conn.group = null;
			conn.status = status;
		}
	}

	#endregion

	#region Send

	public PacketWriter PacketEx(PROTOCOL_TYPE type, PACKET_ENCRYPT_TYPE encrypt = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return new PacketWriter(this, (int)type, encrypt);
	}

	public PacketWriter PacketEx(PROTOCOL_TYPE_AX type, PACKET_ENCRYPT_TYPE encrypt = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return new PacketWriter(this, (int)type, encrypt);
	}

	public PacketWriter PacketEx(PROTOCOL_TYPE_CHX type, PACKET_ENCRYPT_TYPE encrypt = PACKET_ENCRYPT_TYPE.pET_NONE)
	{
		return new PacketWriter(this, (int)type, encrypt);
	}

	//-- PacketWriter.SendPacket*: writes a whole frame (or keeps it with the group)
	public bool Send(SERVER_TYPE serverType, int protocol, byte[] frame, bool isGroup)
	{
		Connection conn = Get(serverType);
		if (conn == null)
			return false;

		lock (conn.sync)
		{
			if (conn.status != CONNECTION_STATUS.eCS_CONNECTED || conn.stream == null)
			{
				Debug.LogWarningFormat("[NET] SEND {0} > {1} failed: not connected", PacketWriter.ProtocolName(protocol), serverType);
				return false;
			}

			if (isGroup)
			{
				if (conn.group == null)
					conn.group = new System.IO.MemoryStream();
				conn.group.Write(frame, 0, frame.Length);
				return true;
			}

			try
			{
				if (conn.group != null)
				{
					conn.group.Write(frame, 0, frame.Length);
					frame = conn.group.ToArray();
					conn.group = null;
				}
				conn.stream.Write(frame, 0, frame.Length);
				conn.stream.Flush();
			}
			catch (Exception e)
			{
				Debug.LogWarningFormat("[NET] SEND {0} > {1} failed: {2}", PacketWriter.ProtocolName(protocol), serverType, e.Message);
				conn.generation++;
				if (conn.client != null)
					conn.client.Close();
				conn.client = null;
				conn.stream = null;
				conn.status = CONNECTION_STATUS.eCS_DISCONNECTED;
				return false;
			}
		}

		if (isLog)
			LOG("SEND {0} > {1}", PacketWriter.ProtocolName(protocol), serverType);
		return true;
	}

	#endregion

	#region Receive

	//-- the scene's protocol takes the packets of a family; null leaves the family without a receiver
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessage callback)		{ onRecvMessage = callback; }
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessageAx callback)	{ onRecvMessageAx = callback; }
	public void RegistRecvCallback(NetworkCallBack.OnRecvMessageChx callback)	{ onRecvMessageChx = callback; }

	//-- each frame on the main thread: hands on what the connections received
	public void Update()
	{
		int count = queue.Count;		// what came before this frame; what a handler causes waits for the next
		Action action;
		while (count-- > 0 && queue.TryDequeue(out action))
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogException(e);		// as the engine reports an exception thrown by a script
			}
		}
	}

	void Dispatch(SERVER_TYPE from, PacketRead reader)
	{
		int protocol = reader.protocol;
		if (isLog)
			LOG("RECV {0} < {1} ({2} bytes)", PacketWriter.ProtocolName(protocol), from, reader.length);

		switch (PacketFrame.FamilyOf(protocol))
		{
			case PacketFrame.Family.Game:
				if (onRecvMessage != null) { onRecvMessage((PROTOCOL_TYPE)protocol, reader); return; }
				break;
			case PacketFrame.Family.Match:
				if (onRecvMessageAx != null) { onRecvMessageAx((PROTOCOL_TYPE_AX)protocol, reader); return; }
				break;
			case PacketFrame.Family.Champ:
				if (onRecvMessageChx != null) { onRecvMessageChx((PROTOCOL_TYPE_CHX)protocol, reader); return; }
				break;
		}
		Debug.LogWarningFormat("[NET] no receiver for {0} from {1}", PacketWriter.ProtocolName(protocol), from);
	}

	void Post(Action action)
	{
		queue.Enqueue(action);
	}

	#endregion

	Connection Get(SERVER_TYPE serverType)
	{
		int index = (int)serverType;
		return (index >= 0 && index < connections.Length) ? connections[index] : null;
	}

	void LOG(string format, params object[] args)
	{
		Debug.LogFormat("[NET] " + format, args);
	}

	public int connectTimeout { get; set; }					//!< ms
	public bool isLog { get; set; }							//!< log each packet sent and received
	public int pendingCount { get { return queue.Count; } }	//!< received, not handed on yet
	public bool isMainThread { get { return Thread.CurrentThread.ManagedThreadId == mainThreadID; } }

	readonly Connection[] connections;
	readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
	NetworkCallBack.OnRecvMessage onRecvMessage;
	NetworkCallBack.OnRecvMessageAx onRecvMessageAx;
	NetworkCallBack.OnRecvMessageChx onRecvMessageChx;
	NetworkManagerPump pump;
	int mainThreadID;
}
