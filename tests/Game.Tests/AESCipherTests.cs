/*
 * Encrypts with AESCipher and decrypts again, passing one 16-character string as both constructor
 * arguments, then checks that a different string does not recover the plain text.
 */
using System.Text;
using com.lanralin.crypt;
using Xunit;

public class AESCipherTests
{
	const string Key = "0123456789abcdef";

	[Fact]
	public void BytesEncryptedWithAKeyDecryptWithTheSameKey()
	{
		byte[] plain = Encoding.UTF8.GetBytes("R_LEAGUE_MATCH_END payload 123");
		byte[] cipher = new AESCipher(Key, Key).Encrypt(plain);

		// The 30-byte input comes back as two 16-byte AES blocks.
		Assert.Equal(32, cipher.Length);
		Assert.NotEqual(plain, cipher[..plain.Length]);
		Assert.Equal(plain, new AESCipher(Key, Key).Decrypt(cipher));
	}

	[Fact]
	public void AnotherKeyDoesNotRecoverThePlainText()
	{
		byte[] plain = Encoding.UTF8.GetBytes("sixteen byte msg");
		byte[] cipher = new AESCipher(Key, Key).Encrypt(plain);
		// Decrypt with the wrong string may throw ArgumentException rather than return bytes, and
		// the catch lets that case pass too.
		try { Assert.NotEqual(plain, new AESCipher("fedcba9876543210", "fedcba9876543210").Decrypt(cipher)); }
		catch (System.ArgumentException) { }
	}
}
