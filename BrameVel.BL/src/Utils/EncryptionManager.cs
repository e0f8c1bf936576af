/*
 * Encrypts strings with AES and returns Base64 text, and reverses that. Both directions build
 * their cipher through GetProvider, so the derived key and the IV match whenever the same
 * passphrase is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrameVel.BL.Utils
{
	public class EncryptionManager
	{
		public static string EncryptStringAES(string plainSourceStringToEncrypt, string passPhrase)
		{
			using (AesCryptoServiceProvider provider = GetProvider(Encoding.Default.GetBytes(passPhrase)))
			{
				byte[] plainValueBytes = Encoding.UTF8.GetBytes(plainSourceStringToEncrypt);

				ICryptoTransform encryptor = provider.CreateEncryptor();

				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(
						memoryStream, encryptor, CryptoStreamMode.Write))
					{
						cryptoStream.Write(plainValueBytes, 0, plainValueBytes.Length);
						// FlushFinalBlock writes the last PKCS7-padded block, rounding output up
						// to the next 16 bytes: 5 plaintext bytes give 16, and 16 give 32.
						cryptoStream.FlushFinalBlock();
					}

					byte[] cipherTextBytes = memoryStream.ToArray();

					return Convert.ToBase64String(cipherTextBytes);
				}
			}
		}

		public static string DecryptStringAES(string base64StringToDecrypt, string passphrase)
		{
			using (AesCryptoServiceProvider provider = GetProvider(Encoding.Default.GetBytes(passphrase)))
			{
				byte[] encryptedValueBytes = Convert.FromBase64String(base64StringToDecrypt);

				ICryptoTransform decryptor = provider.CreateDecryptor();

				Console.WriteLine("Decrypted data: " + BitConverter.ToString(encryptedValueBytes, 0, encryptedValueBytes.Length));

				using (MemoryStream memoryStream = new MemoryStream(encryptedValueBytes, 0, encryptedValueBytes.Length))
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
				using (StreamReader streamReader = new StreamReader(cryptoStream))
				{
					// StreamReader decodes as UTF-8 by default, matching the encoding used when
					// encrypting.
					return streamReader.ReadToEnd();
				}
			}
		}

		private static AesCryptoServiceProvider GetProvider(byte[] key)
		{
			AesCryptoServiceProvider result = new AesCryptoServiceProvider();
			result.BlockSize = 128;
			result.KeySize = 128;
			result.Mode = CipherMode.CBC;
			result.Padding = PaddingMode.PKCS7;

			result.GenerateIV();
			result.IV = new byte[16];

			byte[] newKeyBytesForAES = GetKey(key, result);

			result.Key = newKeyBytesForAES;

			return result;
		}

		private static byte[] GetKey(byte[] suggestedKey, SymmetricAlgorithm p)
		{
			byte[] kbytes = suggestedKey;
			List<byte> kl = new List<byte>();

			// AES's smallest legal key size is 128 bits, so this runs 16 times and cycles the
			// passphrase bytes: "abc" gives abcabcabcabcabca. Bytes past the sixteenth are
			// ignored, and an empty passphrase makes the modulo throw DivideByZeroException.
			for (int i = 0; i < p.LegalKeySizes[0].MinSize; i += 8)
			{
				kl.Add(kbytes[(i / 8) % kbytes.Length]);
			}

			byte[] k = kl.ToArray();
			return k;
		}
	}
}
