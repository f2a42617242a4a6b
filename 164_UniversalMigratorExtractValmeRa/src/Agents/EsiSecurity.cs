/*
 * Wraps TripleDES: Encrypt turns text into Base64 ciphertext, and Decrypt reverses it with the
 * same key string. The key's ASCII bytes serve as both the cipher key and, cut to one block, the
 * IV. Encode and Decode swap four characters to and from a substitute set.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
	static class EsiSecurity
	{
		public static string DefaultKey { get; } = "zoP@8$I_x5e!5&ZF";

		public static string NullKey { get; } = "q4e2aIFIYR7zyl0gSy4OB91krvs=";

		/// <summary>
		/// Maps = + &amp; / to ~ - ! ^. On null input, Replace throws and the catch returns the
		/// input, so the result is null.
		/// </summary>
		public static string Encode(string p_EncryptedInfo)
		{
			string strResult = p_EncryptedInfo;

			try
			{
				strResult = p_EncryptedInfo.Replace('=', '~').Replace('+', '-').Replace('&', '!').Replace('/', '^');
			}
			catch (Exception loe_Ex)
			{
				strResult = p_EncryptedInfo;
			}

			return strResult;
		}

		/// <summary>
		/// Reverses Encode, and round-trips any standard Base64 text, since that alphabet holds
		/// none of ~ - ! ^.
		/// </summary>
		public static string Decode(string p_EncryptedInfo)
		{
			string strResult = p_EncryptedInfo;

			try
			{
				strResult = p_EncryptedInfo.Replace('~', '=').Replace('-', '+').Replace('!', '&').Replace('^', '/');
			}
			catch (Exception loe_Ex)
			{
				strResult = p_EncryptedInfo;
			}

			return strResult;
		}

		public static string Encrypt(string Input) { return Encrypt(Input, DefaultKey); }
		public static string Decrypt(string Input) { return Decrypt(Input, DefaultKey); }

		public static string Encrypt(string Input, string Key)
		{
			using var Provider = TripleDES.Create();

			// These bytes must come to a length TripleDES accepts (16 or 24), or creating the
			// encryptor throws.
			var KeyBytes = Encoding.ASCII.GetBytes(Key);
			var Iv = GetIv(Provider, KeyBytes);

			using var Encryptor = Provider.CreateEncryptor(KeyBytes, Iv);
			using var Buffer = new MemoryStream();

			using (var CryptoStream = new CryptoStream(Buffer, Encryptor, CryptoStreamMode.Write))
			using (var Writer = new StreamWriter(CryptoStream))
			{
				Writer.Write(Input);
				Writer.Flush();
				// Writes the padded last block into Buffer before it is read. MemoryStream.ToArray
				// still works after the CryptoStream closes Buffer.
				CryptoStream.FlushFinalBlock();
				Writer.Flush();
			}

			return Convert.ToBase64String(Buffer.ToArray());
		}

		/// <summary>
		/// TripleDES uses 64-bit blocks, so this returns the key's first 8 bytes, and a shorter key
		/// makes the range throw.
		/// </summary>
		private static byte[] GetIv(SymmetricAlgorithm Provider, byte[] KeyBytes)
		{ return KeyBytes[..(Provider.BlockSize / 8)]; }

		public static string Decrypt(string Input, string Key)
		{
			using var Provider = TripleDES.Create();

			var KeyBytes = Encoding.ASCII.GetBytes(Key);
			var Iv = GetIv(Provider, KeyBytes);

			using var Decryptor = Provider.CreateDecryptor(KeyBytes, Iv);
			using var Buffer = new CryptoStream(new MemoryStream(Convert.FromBase64String(Input)), Decryptor, CryptoStreamMode.Read);
			using var Reader = new StreamReader(Buffer);

			return Reader.ReadToEnd();
		}
	}
}
