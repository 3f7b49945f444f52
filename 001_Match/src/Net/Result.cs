namespace Net
{
	//-- Desc : the outcome of a request: the server's return code (read from the head of a reply) and the client's own code
	//          (set when the client could not send or could not apply the reply). isOK when both are 0.
	public class Result
	{
		//-- a reply: its first value is the server's return code (uint16)
		public Result(PacketRead reader)
		{
			name = (reader != null) ? PacketWriter.ProtocolName(reader.protocol) : string.Empty;
			server = (reader != null) ? reader.ReadUInt16() : (ushort)0;
			client = 0;
		}

		public Result(ushort server, ushort client)
		{
			name = string.Empty;
			this.server = server;
			this.client = client;
		}

		//-- a client result of a named protocol
		public Result(string name, ushort client)
		{
			this.name = name ?? string.Empty;
			server = 0;
			this.client = client;
		}

		public static Result OK			{ get { return new Result((ushort)0, (ushort)ClientResult.OK); } }
		public static Result Failed		{ get { return new Result((ushort)0, (ushort)ClientResult.FAILED); } }
		public static Result Locked		{ get { return new Result((ushort)0, (ushort)ClientResult.LOCKED); } }

		public void SetClientResult(ushort code)		{ client = code; }
		public void SetClientResult(ClientResult code)	{ client = (ushort)code; }

		//-- the text shown to the user when the request failed
		public string GetMessage()
		{
			string head = string.IsNullOrEmpty(name) ? string.Empty : string.Format("[{0}] ", name);
			if (server != 0)
				return string.Format("{0}{1} ({2})", head, returnCode, server);
			if (client == (ushort)ClientResult.LOCKED)
				return string.Format("{0}the request is already pending", head);
			if (client == (ushort)ClientResult.FAILED || client == (ushort)ClientResult.SEND_FAILED)
				return string.Format("{0}the request failed ({1})", head, client);
			if (client != 0)
				return string.Format("{0}client error {1}", head, client);
			return string.Format("{0}OK", head);
		}

		public override string ToString()
		{
			return GetMessage();
		}

		public bool isOK			{ get { return server == 0 && client == 0; } }
		public bool isServerOK		{ get { return server == 0; } }
		public bool isClientOK		{ get { return client == 0; } }
		public ReturnCode returnCode	{ get { return (ReturnCode)server; } }

		public ushort server { get; private set; }		//!< the server's return code (ReturnCode)
		public ushort client { get; private set; }		//!< the client's code (ClientResult or the handler's own)
		public string name { get; private set; }		//!< the protocol, for the message
	}
}
