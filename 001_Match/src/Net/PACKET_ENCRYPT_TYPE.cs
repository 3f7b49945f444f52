namespace Net
{
	//-- Desc : how the body of a packet travels: the encrypt flag byte of the frame (see PacketWriter)
	public enum PACKET_ENCRYPT_TYPE : byte
	{
		pET_NONE = 0,		// the body as written
		pET_AES = 1,		// the body encrypted with AES-128 CBC, PKCS7 (PacketCipher)
	}
}
