/*
 * Detects and decrypts legacy documents stored as AES ciphertext that starts with a 16-byte header
 * equal to the IV. The constructor derives the key and IV once, using PBKDF2 over a password and
 * salt. TryDecryptStream checks the header and either returns a decrypting stream positioned past
 * it or rewinds and returns the plain content.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal class DocDecryptor : DisplayClass
    {
        private static String Default_Key { get; } = "0wen02everyton";
        private static String Default_Salt { get; } = "s@1tR0@Th";

        public String Key { get; }
        public String Salt { get; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Key)
            .Postfix.AddExpression(Salt)
            ;

        private Aes AES { get; }
        private ICryptoTransform Decryptor { get; }

        public DocDecryptor() : this(Default_Key) { }
        public DocDecryptor(String Key) : this(Key, Default_Salt) { }
        public DocDecryptor(String Key, String Salt)
        {
            this.Key = Key;
            this.Salt = Salt;
            AES = CreateAes(Key, Salt);
            // One decryptor is created per instance; each returned stream gets its own transform.
            Decryptor = AES.CreateDecryptor(AES.Key, AES.IV);
        }

        public Stream TryDecryptStream(Stream Input)
        {
            var Output = (Stream)new BufferedStream(Input);
            // A match leaves the position just after the header, so the CryptoStream decrypts from
            // byte 16 onward. A non-match, including a stream shorter than 16 bytes, rewinds so
            // callers read from the start.
            if (IsStreamEncrypted(Output)) // => file has a valid encrypted header
                Output = new CryptoStream(Output, AES.CreateDecryptor(AES.Key, AES.IV), CryptoStreamMode.Read);
            else
                Output.Seek(0, SeekOrigin.Begin);
            return Output;
        }
        /// <summary>
        /// The returned stream owns the opened file, so the caller must dispose it to close the
        /// file.
        /// </summary>
        public Stream TryDecryptFile(String FullPath)
        {
            Stream? File = System.IO.File.OpenRead(FullPath);
            return TryDecryptStream(File);
        }

        public Boolean IsFileEncrypted(String FileName)
        {
            Boolean Encrypted = false;
            try
            {
                using var File = System.IO.File.OpenRead(FileName);
                Encrypted = IsStreamEncrypted(File);
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
            }
            return Encrypted;

        }
        /// <summary>
        /// Any failure, such as a non-seekable stream or fewer bytes than the IV length, is
        /// swallowed and reported as not encrypted.
        /// </summary>
        public Boolean IsStreamEncrypted(Stream Input)
        {
            Boolean Encrypted = false;
            try
            {
                var IVSize = AES.IV.Length;
                var Buffer = new Byte[IVSize];

                Input.Seek(0, SeekOrigin.Begin);
                Input.ReadExactly(Buffer, 0, IVSize);

                Encrypted = Buffer.AsSpan().SequenceEqual(AES.IV); // => file has a valid encrypted header

            }
            catch (Exception) { }
            return Encrypted;
        }

        private static Aes CreateAes(String Password, String Salt)
        {
            var AES = Aes.Create();
            AES.KeySize = 256;
            AES.Padding = PaddingMode.PKCS7;

            var PasswordBytes = System.Text.Encoding.ASCII.GetBytes(Salt);
            using var Hash = new Rfc2898DeriveBytes(Password, PasswordBytes);

            // Key and IV are read in sequence from one derivation, so the IV is the 16 bytes that
            // follow the 32-byte key; changing KeySize or the order changes both values.
            AES.Key = Hash.GetBytes(AES.KeySize / 8);
            AES.IV = Hash.GetBytes(AES.BlockSize / 8);
            return AES;
        }
    }
}
