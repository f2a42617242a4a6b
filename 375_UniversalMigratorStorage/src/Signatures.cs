using System.Collections.Immutable;
using System.IO;
using System.Text.Json;

using static System.FormatExtensions_AsHexSummary;
using static System.FormatExtensions_Format;
using static System.StringExtensions_NullAndEmpty;
using static System.Security.HashCodeAlgorithms;

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// Builds signatures from a stream or a file path with both SHA1 and MD5.
	/// </summary>
	public static class Signatures
	{
		public static Signature None { get; } = new
		();
		/// <summary>
		/// Both hashes read the same stream in turn, so the stream is returned to its starting
		/// position before the second hash.
		/// </summary>
		public static Signature FromStream(Stream Content)
		{
			if (!Content.CanSeek)
			{
				var Buffer = new MemoryStream();
				Content.CopyTo(Buffer);
				Buffer.Position = 0;
				Content = Buffer;
			}
			var Start = Content.Position;
			var Sha1Text = SHA1.TryHash(Content).Format().AsHexString();
			Content.Position = Start;
			return new()
			{ 
				SHA1 = Sha1Text,
				MD5 = MD5.TryHash(Content).Format().AsHexString(),
			};
		}
		public static Signature FromPath(string FullPath)
		=> new()
		{ 
			SHA1 = SHA1.TryHashPath(FullPath).Format().AsHexString(),
			MD5 = MD5.TryHashPath(FullPath).Format().AsHexString(),
		};
	}
}
