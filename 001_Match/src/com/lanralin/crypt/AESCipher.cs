/*
 * Wraps a RijndaelManaged instance set up for 128-bit blocks in CBC mode with PKCS7 padding, and
 * encrypts or decrypts either raw byte arrays or ASCII strings carried as uppercase hex. The
 * string Encrypt path encodes text to ASCII bytes, encrypts them, then hex-encodes through
 * byte2Hex; the string Decrypt path reverses this through hex2Byte. Key and IV are fixed at
 * construction and reused for every call, and failures inside each transform are rethrown as
 * ArgumentException. A separate single-byte XOR pair transforms bytes without touching the AES
 * state.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace com.lanralin.crypt
{
    public class AESCipher
    {
        private System.Text.ASCIIEncoding ascIIEncoding;

        /// <summary>
        /// Holds the key and IV for the object's lifetime; each call builds a fresh encryptor or
        /// decryptor from it.
        /// </summary>
        private RijndaelManaged rijndael;

        public AESCipher(string key, string iv)
        {
            ascIIEncoding = new System.Text.ASCIIEncoding();

            rijndael = new System.Security.Cryptography.RijndaelManaged();
            rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
            rijndael.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rijndael.KeySize = 128;
            rijndael.BlockSize = 128;

            // If either value is null or empty, both key and IV are generated randomly; GetKey
            // exposes the key, but the IV is never returned.
            if (key == null || key == "" || iv == null || iv == "")
            {
                rijndael.GenerateKey();
                rijndael.GenerateIV();
            }
            else
            {
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
                // Assigning Key resizes KeySize to match, so the key's ASCII bytes must be 16, 24
                // or 32 long, and the IV must be 16 bytes to fit the 128-bit block.
                rijndael.Key = bKey;
                rijndael.IV = System.Text.Encoding.ASCII.GetBytes(iv);
            }
        }

        public byte[] GetKey()
        {
            return rijndael.Key;
        }

        public string Encrypt(string text)
        {
            byte[] bText = null;
            ICryptoTransform encryptor = null;
            // Null is treated as empty text, which still encrypts to one full 16-byte padding
            // block.
            if (text == null) text = "";

            try
            {
                bText = new byte[0];
                encryptor = rijndael.CreateEncryptor();

                // Characters outside ASCII encode as '?', so only ASCII text comes back unchanged
                // after a round trip.
                byte[] bUnencriptedText = ascIIEncoding.GetBytes(text);
                bText = encryptor.TransformFinalBlock(bUnencriptedText, 0, bUnencriptedText.Length);
            }
            catch
            {
                throw new ArgumentException("text is not a valid string!(Encrypt)", "text");
            }
            finally
            {
            }

            // PKCS7 rounds up to the next multiple of 16 bytes, so 5 ASCII characters give 16
            // bytes, returned as 32 hex characters.
            return byte2Hex(bText);
        }

        public byte[] Encrypt(byte[] plainText)
        {
            byte[] bText = null;
            ICryptoTransform encryptor = null;

            try
            {
                bText = new byte[0];
                encryptor = rijndael.CreateEncryptor();

                bText = encryptor.TransformFinalBlock(plainText, 0, plainText.Length);
            }
            catch
            {
                throw new ArgumentException("text is not a valid string!(Encrypt)", "text");
            }
            finally
            {
            }

            return bText;
        }

        public string Decrypt(string text)
        {
            byte[] bText = null;
            ICryptoTransform decryptor = null;

            // Unlike Encrypt, null or empty input is rejected here instead of being treated as
            // empty text.
            if (text == null || text == "") throw new ArgumentException("text is not null.");

            try
            {
                bText = new byte[0];
                decryptor = rijndael.CreateDecryptor();

                // A malformed hex string makes hex2Byte throw an ArgumentException, which is
                // caught below and replaced with the Decrypt message.
                byte[] bEncryptedText = hex2Byte(text);
                bText = decryptor.TransformFinalBlock(bEncryptedText, 0, bEncryptedText.Length);
            }
            catch
            {
                throw new ArgumentException("text is not a valid string!(Decrypt)", "text");
            }
            finally
            {
            }

            return ascIIEncoding.GetString(bText);
        }

        public byte[] Decrypt(byte[] cipherBytes)
        {
            byte[] bText = null;
            ICryptoTransform decryptor = null;

            try
            {
                bText = new byte[0];
                decryptor = rijndael.CreateDecryptor();

                bText = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
            }
            catch
            {
                throw new ArgumentException("text is not a valid string!(Decrypt)", "text");
            }
            finally
            {
            }

            return bText;
        }

        public byte[] EncryptXOR(byte[] cipherBytes, byte btKey)
        {
            byte[] xorBytes = new byte[cipherBytes.Length];
            for (int i = 0; i < cipherBytes.Length; i++)
            {
                // XOR with the same byte is its own inverse, so EncryptXOR and DecryptXOR do
                // identical work and either one undoes the other.
                xorBytes[i] = (byte)(cipherBytes[i] ^ btKey);
            }
            return xorBytes;
        }

        public byte[] DecryptXOR(byte[] cipherBytes, byte btKey)
        {
            byte[] xorBytes = new byte[cipherBytes.Length];
            for (int i = 0; i < cipherBytes.Length; i++)
            {
                xorBytes[i] = (byte)(cipherBytes[i] ^ btKey);
            }
            return xorBytes;
        }

        public byte[] hex2Byte(string hex)
        {
            // Two characters make one byte, and with an odd length the last character is ignored,
            // so "ABC" yields the single byte 0xAB.
            byte[] bText = new byte[hex.Length / 2];
            for (int i = 0; i < bText.Length; i++)
            {
                try
                {
                    bText[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                catch
                {
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            return bText;
        }

        public string byte2Hex(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                for (int x = 0; x < bytes.Length; x++)
                {
                    // X2 writes each byte as two uppercase hex digits, the format hex2Byte parses
                    // back.
                    hexString += bytes[x].ToString("X2");
                }
            }
            return hexString;
        }
    }
}
