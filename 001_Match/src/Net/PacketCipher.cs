using com.lanralin.crypt;

namespace Net
{
	//-- Desc : the body of a pET_AES packet, both ways: AES-128 CBC with PKCS7 through the game's AESCipher (key and IV are the same 16 ASCII bytes).
	//          The game-server stand-in compiles this file and AESCipher.cs as they are, so both ends share the key.
	public static class PacketCipher
	{
		public const string KEY = "LrxBaseball2Net!";	// 16 ASCII characters: AES-128

		static AESCipher cipher;
		static readonly object sync = new object();

		public static byte[] Encrypt(byte[] body)
		{
			lock (sync)
				return Cipher.Encrypt(body);
		}

		public static byte[] Decrypt(byte[] body)
		{
			lock (sync)
				return Cipher.Decrypt(body);
		}

		static AESCipher Cipher
		{
			get
			{
				if (cipher == null)
					cipher = new AESCipher(KEY, KEY);
				return cipher;
			}
		}
	}
}
