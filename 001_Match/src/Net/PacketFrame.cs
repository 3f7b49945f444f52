using System;
using System.Buffers.Binary;
using System.IO;

namespace Net
{
	//-- Desc : the frame around a packet's body (the format is described at the top of PacketWriter.cs).
	//          Plain code without the engine: the game-server stand-in compiles this file as it is.
	public static class PacketFrame
	{
		public const int LENGTH_SIZE = 4;						//!< int32 length
		public const int HEADER_SIZE = 4 + 1;					//!< int32 protocol, byte encrypt (counted by length)
		public const int MAX_LENGTH = 16 * 1024 * 1024;			//!< a larger length is a broken stream

		public enum Family { Unknown, Game, Match, Client, Champ }

		public static Family FamilyOf(int protocol)
		{
			if (protocol >= 1000 && protocol < 10000)	return Family.Game;		// PROTOCOL_TYPE
			if (protocol >= 10000 && protocol < 11000)	return Family.Match;	// PROTOCOL_TYPE_AX
			if (protocol >= 11000 && protocol < 12000)	return Family.Client;	// PROTOCOL_TYPE_CX
			if (protocol >= 12000 && protocol < 13000)	return Family.Champ;	// PROTOCOL_TYPE_CHX
			return Family.Unknown;
		}

		//-- body is the plain body; pET_AES (1) encrypts it here
		public static byte[] Build(int protocol, byte encrypt, byte[] body)
		{
			if (encrypt == (byte)PACKET_ENCRYPT_TYPE.pET_AES)
				body = PacketCipher.Encrypt(body);

			byte[] frame = new byte[LENGTH_SIZE + HEADER_SIZE + body.Length];
			WriteInt32(frame, 0, HEADER_SIZE + body.Length);
			WriteInt32(frame, 4, protocol);
			frame[8] = encrypt;
			Buffer.BlockCopy(body, 0, frame, LENGTH_SIZE + HEADER_SIZE, body.Length);
			return frame;
		}

		//-- reads one frame from a stream; false at the end of the stream. The body comes back decrypted.
		public static bool Read(Stream stream, out int protocol, out byte encrypt, out byte[] body)
		{
			protocol = 0;
			encrypt = 0;
			body = null;

			byte[] head = new byte[LENGTH_SIZE];
			if (!ReadFully(stream, head, LENGTH_SIZE))
				return false;
			int length = BinaryPrimitives.ReadInt32LittleEndian(head);
			if (length < HEADER_SIZE || length > MAX_LENGTH)
				throw new InvalidDataException(string.Format("bad packet length {0}", length));

			byte[] rest = new byte[length];
			if (!ReadFully(stream, rest, length))
				return false;
			protocol = BinaryPrimitives.ReadInt32LittleEndian(rest);
			encrypt = rest[4];
			body = new byte[length - HEADER_SIZE];
			Buffer.BlockCopy(rest, HEADER_SIZE, body, 0, body.Length);

			if (encrypt == (byte)PACKET_ENCRYPT_TYPE.pET_AES)
				body = PacketCipher.Decrypt(body);
			return true;
		}

		static bool ReadFully(Stream stream, byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n <= 0)
					return false;
				read += n;
			}
			return true;
		}

		static void WriteInt32(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)value;
			buffer[offset + 1] = (byte)(value >> 8);
			buffer[offset + 2] = (byte)(value >> 16);
			buffer[offset + 3] = (byte)(value >> 24);
		}
	}
}
