namespace Net
{
	//-- Desc : the client side of a Result: 0 is OK, each reply handler uses its own codes (1, 2 … 1001, 1002 …) for what it found wrong
	public enum ClientResult : ushort
	{
		OK = 0,
		FAILED = 900,		// the handler could not apply the reply
		LOCKED = 901,		// the request is already pending (Packet.Lock refused)
		SEND_FAILED = 902,	// the packet could not be sent (not connected)
	}
}
