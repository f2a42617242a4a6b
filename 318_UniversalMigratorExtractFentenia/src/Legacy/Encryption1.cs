/*
 * Decrypts legacy values with AES, using a fixed key and IV and the Aes.Create defaults of CBC
 * mode and PKCS7 padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal static class Encryption1
    {
        private static Byte[] Key { get; } = Convert.FromBase64String("HdGroeVWkAyugsbD98JjyA==");
        private static Byte[] IV { get; } = Convert.FromBase64String("HdGroeVWkAyugsbD98JjyA==");
        /// <summary>
        /// Expects Base64 text, and invalid Base64 throws FormatException. The decrypted bytes are
        /// read as ASCII, so any byte above 127 becomes a question mark.
        /// </summary>
        public static String DecryptString(String encryptedStr)
        {
            var Source = Convert.FromBase64String(encryptedStr);
            var Result = DecryptBytes(Source);
            var Output = System.Text.Encoding.ASCII.GetString(Result);
            return Output;
        }

        public static Byte[] DecryptBytes(Byte[] encryptedStrAsBytes)
        {
            using var Rijndael = Aes.Create();
            using var InputBytes = new MemoryStream(encryptedStrAsBytes);
            using var RijndaelDecryptor = Rijndael.CreateDecryptor(Key, IV);
            using var Result = new CryptoStream(InputBytes, RijndaelDecryptor, CryptoStreamMode.Read);
            using var Temp = new MemoryStream();

            // A wrong key or corrupt input surfaces here as a CryptographicException while
            // copying.
            Result.CopyTo(Temp);
            return Temp.ToArray();
        }
    }
}
