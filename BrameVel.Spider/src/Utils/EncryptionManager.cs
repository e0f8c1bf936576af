/*
 * Encrypts a string with AES in CBC mode with PKCS7 padding, returns it as Base64, and decrypts
 * such Base64 text back to a string. Both methods build their cipher through GetProvider, which
 * sets the same IV each time and builds the key from the passphrase with GetKey, so text decrypts
 * only with the passphrase used to encrypt it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrameVel.Spider.Utils
{
    public class EncryptionManager
    {
        public static string EncryptStringAES(string plainSourceStringToEncrypt, string passPhrase)
        {
            using (var aesProvider = GetProvider(Encoding.Default.GetBytes(passPhrase)))
            {
                byte[] bToEncrypt = Encoding.UTF8.GetBytes(plainSourceStringToEncrypt);
                var encryptor = aesProvider.CreateEncryptor();

                using (var outputStream = new MemoryStream())
                {
                    using (var cryptostream = new CryptoStream(outputStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptostream.Write(bToEncrypt, 0, bToEncrypt.Length);
                        // Writes the final padded block before MemoryStream.ToArray reads the
                        // output.
                        cryptostream.FlushFinalBlock();
                    }

                    var outarray = outputStream.ToArray();
                    return Convert.ToBase64String(outarray);
                }
            }
        }

        public static string DecryptStringAES(string base64StringToDecrypt, string passphrase)
        {
            using (var aesProvider = GetProvider(Encoding.Default.GetBytes(passphrase)))
            {
                byte[] bToDecrypt = Convert.FromBase64String(base64StringToDecrypt);
                var decryptor = aesProvider.CreateDecryptor();

                Console.WriteLine("Decrypted data: " + BitConverter.ToString(bToDecrypt, 0, bToDecrypt.Length));

                using (var inputStream = new MemoryStream(bToDecrypt, 0, bToDecrypt.Length))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read))
                    {
                        StreamReader sr = new StreamReader(cryptoStream);
                        // Decrypted bytes are read as text by StreamReader, which detects a byte
                        // order mark and otherwise decodes as UTF-8, matching the UTF-8 used in
                        // EncryptStringAES.
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        private static AesCryptoServiceProvider GetProvider(byte[] key)
        {
            var result = new AesCryptoServiceProvider();
            result.BlockSize = 128;
            result.KeySize = 128;
            result.Mode = CipherMode.CBC;
            result.Padding = PaddingMode.PKCS7;

            result.GenerateIV();
            // Replaces the generated IV with 16 zero bytes, so the same text and passphrase always
            // give the same Base64 output.
            result.IV = new byte[16];
            var realKey = GetKey(key, result);
            result.Key = realKey;
            return result;
        }

        private static byte[] GetKey(byte[] suggestedKey, SymmetricAlgorithm p)
        {
            byte[] kRaw = suggestedKey;
            var kList = new System.Collections.Generic.List<byte>();
            // For AES the smallest legal key size is 128 bits, so the loop runs 16 times and the
            // key is 16 bytes.
            for (int i = 0; i < p.LegalKeySizes[0].MinSize; i += 8)
            {
                // Repeats the passphrase bytes in a cycle: "abc" gives a,b,c,a,b,c and so on up to
                // 16 bytes. Bytes after the sixteenth are not used, and an empty passphrase makes
                // the modulo throw DivideByZeroException.
                kList.Add(kRaw[(i / 8) % kRaw.Length]);
            }
            var k = kList.ToArray();
            return k;
        }

    }
}
