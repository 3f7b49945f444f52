/*
 * The wire format of every connection (GSERVER, ASERVER, CHAMPSERVER), the same both ways:
 *
 *   [int32 length][int32 protocol][byte encrypt][body ...]
 *
 *   length   : the bytes that follow the length field (4 + 1 + body), so a frame is length + 4 bytes
 *   protocol : the id of PROTOCOL_TYPE (1000-9999), PROTOCOL_TYPE_AX (10000-10999), _CX (11000-11999) or _CHX (12000-12999)
 *   encrypt  : PACKET_ENCRYPT_TYPE; pET_AES means the body is AES-128 CBC / PKCS7 encrypted (PacketCipher) and length counts
 *              the encrypted bytes
 *   body     : the values in the order Serialize wrote them, all little-endian:
 *              bool = 1 byte (0/1), byte/sbyte = 1, short/ushort = 2, int/uint = 4, long/ulong = 8, float = 4, double = 8 (IEEE),
 *              Serialize(string)  = [uint16 character count][UTF-16LE characters]   (names, texts: any language)
 *              SerializeA(string) = [uint16 byte count][ASCII bytes]                 (device ids, IP addresses)
 *              Serialize(byte[])  = [int32 count][bytes]
 *
 * A reply (A_ of a request R_) starts with the server's return code, a uint16 (0 = OK), which Result(PacketRead) reads; the
 * reply's values follow. Pushes (E_) and notifications (N_) carry only their values. PacketRead reads the same format.
 */
using System;
using System.IO;
using System.Text;

namespace Net
{
	//-- Desc : one outgoing packet: NetworkManager.PacketEx makes it, the sender serializes the values in wire order, SendPacket* sends it
	public class PacketWriter
	{
		public PacketWriter(NetworkManager netMgr, int protocol, PACKET_ENCRYPT_TYPE encrypt)
		{
			this.netMgr = netMgr;
			this.protocol = protocol;
			this.encrypt = encrypt;
			stream = new MemoryStream(64);
			writer = new BinaryWriter(stream);
		}

		#region Serialize

		public void Serialize(bool value)		{ writer.Write((byte)(value ? 1 : 0)); }
		public void Serialize(byte value)		{ writer.Write(value); }
		public void Serialize(sbyte value)		{ writer.Write(value); }
		public void Serialize(short value)		{ writer.Write(value); }
		public void Serialize(ushort value)		{ writer.Write(value); }
		public void Serialize(int value)		{ writer.Write(value); }
		public void Serialize(uint value)		{ writer.Write(value); }
		public void Serialize(long value)		{ writer.Write(value); }
		public void Serialize(ulong value)		{ writer.Write(value); }
		public void Serialize(float value)		{ writer.Write(value); }
		public void Serialize(double value)		{ writer.Write(value); }

		//-- [uint16 character count][UTF-16LE]
		public void Serialize(string value)
		{
			if (value == null)
				value = string.Empty;
			if (value.Length > ushort.MaxValue)
				value = value.Substring(0, ushort.MaxValue);
			writer.Write((ushort)value.Length);
			writer.Write(Encoding.Unicode.GetBytes(value));
		}

		//-- [int32 count][bytes]
		public void Serialize(byte[] value)
		{
			if (value == null)
				value = new byte[0];
			writer.Write(value.Length);
			writer.Write(value);
		}

		//-- [uint16 byte count][ASCII]
		public void SerializeA(string value)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(value ?? string.Empty);
			int count = Math.Min(bytes.Length, ushort.MaxValue);
			writer.Write((ushort)count);
			writer.Write(bytes, 0, count);
		}

		#endregion

		#region Send

		//-- to the game server. isGroup : keep the packet and send it with the next packet that is not grouped (one write)
		public bool SendPacketEx(bool isGroup = false)
		{
			return Send(SERVER_TYPE.GSERVER, isGroup);
		}

		//-- to the match server
		public bool SendPacketAx(bool isGroup = false)
		{
			return Send(SERVER_TYPE.ASERVER, isGroup);
		}

		//-- to the champ matching server
		public bool SendPacketChx(bool isGroup = false)
		{
			return Send(SERVER_TYPE.CHAMPSERVER, isGroup);
		}

		bool Send(SERVER_TYPE serverType, bool isGroup)
		{
			if (isSent)
			{
				UnityEngine.Debug.LogWarningFormat("[NET] {0} is already sent", ProtocolName(protocol));
				return false;
			}
			isSent = true;
			writer.Flush();
			byte[] frame = PacketFrame.Build(protocol, (byte)encrypt, stream.ToArray());
			return netMgr.Send(serverType, protocol, frame, isGroup);
		}

		#endregion

		//-- the name of a protocol id, of whichever family it belongs to
		public static string ProtocolName(int protocol)
		{
			switch (PacketFrame.FamilyOf(protocol))
			{
				case PacketFrame.Family.Game:		return ((PROTOCOL_TYPE)protocol).ToString();
				case PacketFrame.Family.Match:		return ((PROTOCOL_TYPE_AX)protocol).ToString();
				case PacketFrame.Family.Client:		return ((PROTOCOL_TYPE_CX)protocol).ToString();
				case PacketFrame.Family.Champ:		return ((PROTOCOL_TYPE_CHX)protocol).ToString();
				default:							return protocol.ToString();
			}
		}

		public int protocol { get; private set; }
		public PACKET_ENCRYPT_TYPE encrypt { get; private set; }
		public int size { get { writer.Flush(); return (int)stream.Length; } }		//!< the body so far

		NetworkManager netMgr;
		MemoryStream stream;
		BinaryWriter writer;
		bool isSent;
	}
}
