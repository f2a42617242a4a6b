/*
 * Models one version of a document file. StreamMember holds where its bytes come from, either a
 * file path or inline text. DocumentFileVersionPacketMeta caches facts about those bytes.
 * DocumentFileVersionPacket ties both to its DocumentFile. The GetOrCompute methods read a cached
 * meta value and, when it is blank or null, compute it from Content and store it for later calls.
 * The Compute methods recompute every time.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// In every method FromPath takes priority over FromText. When both are blank, the Get methods
	/// throw MissingDocumentSourceException and the Try methods return null.
	/// </summary>
	public class StreamMember
		: OwnedMember
	{
		public string FromPath { get; set; } = FrameGlobal.EmptyString;
		public string FromText { get; set; } = FrameGlobal.EmptyString;
		/// <summary>
		/// Shows whichever source the other methods would use, or "(invalid)" when neither is set.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			var Output = base.GetDebuggerDisplayBuilder(Builder);
			if (FromPath.IsNotBlank())
			{
				Output = Output.Data.AddExpression(FromPath, nameof(FromPath));
			}
			else if (FromText.IsNotBlank())
			{
				Output = Output.Data.AddExpression(FromText, nameof(FromText));
			}
			else
			{
				Output = Output.Data.Add("(invalid)");
			}
			return (Output);
		}
		/// <summary>
		/// Null means the check failed, including the case of no source. This is distinct from
		/// false, which means a path was given but no file is there.
		/// </summary>
		public bool? TryGetExists()
		{
			bool? Output = null;
			try
			{
				Output = (GetExists());
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
			return (Output);
		}
		/// <summary>
		/// A text source counts as existing without any check.
		/// </summary>
		public bool GetExists()
		{
			var Output = false;
			if (FromPath.IsNotBlank())
			{
				Output = (new FileInfo(FromPath).Exists);
			}
			else if (FromText.IsNotBlank())
			{
				Output = (true);
			}
			else
			{
				ThrowInvalidValue();
			}
			return (Output);
		}
		public long? TryGetContentSize()
		{
			long? Output = null;
			try
			{
				Output = (GetContentSize());
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
			return (Output);
		}
		/// <summary>
		/// A text source's size is its UTF-8 byte count; for example, "héllo" is 6 bytes because é
		/// takes two. For a path, FileInfo.Length throws FileNotFoundException when the file is
		/// absent.
		/// </summary>
		public long GetContentSize()
		{
			var Output = 0L;
			if (FromPath.IsNotBlank())
			{
				var FileInfo = new FileInfo(FromPath);
				Output = (FileInfo.Length);
			}
			else if (FromText.IsNotBlank())
			{
				Output = (System.Text.Encoding.UTF8.GetByteCount(FromText));
			}
			else
			{
				ThrowInvalidValue();
			}
			return (Output);
		}
		[DoesNotReturn()]
		private void ThrowInvalidValue()
		{
			throw new MissingDocumentSourceException();
		}
		[DoesNotReturn()]
		private void ThrowInvalidPath(string Path)
		{
			throw new InaccessibleDocumentSourceException(Path);
		}
		/// <summary>
		/// Every exception from opening the path is swallowed and then reported as
		/// InaccessibleDocumentSourceException carrying the path. A text source gets a new
		/// MemoryStream over its UTF-8 bytes on each call. The caller owns the returned stream and
		/// disposes it.
		/// </summary>
		public Stream GetStream()
		{
			Stream? Output = null;
			if (FromPath.IsNotBlank())
			{
				try
				{

					Output = File.OpenRead(FromPath);
				}
				catch (FileNotFoundException Exception)
				{
					Exception.Ignore();
				}
				catch (DirectoryNotFoundException Exception)
				{
					Exception.Ignore();
				}
				catch (IOException Exception)
				{
					Exception.Ignore();
				}
				catch (Exception Exception)
				{
					Exception.Ignore();
				}
			}
			else if (FromText.IsNotBlank())
			{
				Output = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(FromText));
			}
			else
			{
				ThrowInvalidValue();
			}
			// Output can be null here only from the path branch, because ThrowInvalidValue does
			// not return.
			if (Output is null)
			{
				ThrowInvalidPath(FromPath);
			}
			return (Output);
		}
		public Stream? TryGetStream()
		{
			Stream? Output = null;
			try
			{
				Output = (GetStream());
			}
			catch (Exception Exception)
			{
				Exception.Ignore();
			}
			return (Output);
		}
	}
	/// <summary>
	/// A null Exists or ContentSize means it has not been worked out yet. The debug display lists
	/// only the values that are set.
	/// </summary>
	public class DocumentFileVersionPacketMeta
		: OwnedMember
	{
		public bool? Exists { get; set; }
		public long? ContentSize { get; set; }
		public Signature Signature { get; set; } = new();
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.If(Exists.HasValue).AddExpression(Exists, nameof(Exists))
				.Data.If(ContentSize.HasValue).AddExpression(ContentSize, nameof(ContentSize)));
		}
	}
	public static class DocumentFileVersionPackets
	{
		public static long FirstDisplayOrder { get; } = 1L;
		public static string FirstReferenceCode { get; } = "First";
	}
	public class DocumentFileVersionPacket
		: Packet, 
		IDate, 
		IHasDocumentFileId,
		IHasProperties
	{
		public DocumentFilePacketId DocumentFile { get; set; } = new();
		/// <summary>
		/// [NotMapped] keeps ParentVersion out of the database mapping, so it lives only on the
		/// object.
		/// </summary>
		[NotMapped()]
		public DocumentFileVersionPacketId ParentVersion { get; set; } = new();
		/// <summary>
		/// The compressions that the content may be kept with, in order of preference; not stored in
		/// the database.
		/// </summary>
		[NotMapped()]
		public DocumentFileVersionPacketCompression[] CompressionMethods { get; set; } = [];
		public FileNameMember File { get; set; } = new();
		public StreamMember Content { get; set; } = new();
		public DateTimeOffset? Date { get; set; }
		public DocumentFileVersionPacketMeta Meta { get; set; } = new();
		/// <summary>
		/// Whether this is the file's current version; null where the source does not say.
		/// </summary>
		public bool? IsActiveVersion { get; set; }
		/// <summary>
		/// Whether the source keeps the version's content encrypted; null where it does not say.
		/// </summary>
		public bool? IsEncrypted { get; set; }
		/// <summary>
		/// The source's description of the version; none is blank.
		/// </summary>
		public string Description { get => description; set => description = value ?? FrameGlobal.EmptyString; }
		private string description = FrameGlobal.EmptyString;
		/// <summary>
		/// The source's fields that the model has no member for (see <see cref="PacketProperties"/>).
		/// </summary>
		public string Properties { get => properties; set => properties = value ?? FrameGlobal.EmptyString; }
		private string properties = FrameGlobal.EmptyString;
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder));
		}
		/// <summary>
		/// Beyond the base packet, only the DocumentFile reference is checked; Content is not.
		/// </summary>
		public override bool IsValid()
		{
			return (base.IsValid()
				&& DocumentFile.IsValid());
		}
		/// <summary>
		/// Overwrites both cached hashes whether or not they are already set. Each algorithm is
		/// handed Content.GetStream as a delegate on its own.
		/// </summary>
		public void Meta_Signature_Compute()
		{
			Meta.Signature.SHA1 = Meta_Signature_SHA1_Compute();
			Meta.Signature.MD5 = Meta_Signature_MD5_Compute();
		}
		public string Meta_Signature_SHA1_Compute()
		{
			return ((System.Security.HashCodeAlgorithms.SHA1.TryHash(Content.GetStream)).Format().AsHexString());
		}
		public (string SHA1, string MD5) Meta_Signature_GetOrCompute()
		{
			return ((Meta_Signature_SHA1_GetOrCompute(), Meta_Signature_MD5_GetOrCompute()));
		}
		/// <summary>
		/// A blank cached hash counts as missing, so it is computed and written back. The MD5
		/// method does the same.
		/// </summary>
		public string Meta_Signature_SHA1_GetOrCompute()
		{
			var Output = Meta.Signature.SHA1;
			if (Output.IsBlank())
			{
				Output = Meta_Signature_SHA1_Compute();
				Meta.Signature.SHA1 = Output;
			}
			return (Output);
		}
		public string Meta_Signature_MD5_Compute()
		{
			return ((System.Security.HashCodeAlgorithms.MD5.TryHash(Content.GetStream)).Format().AsHexString());
		}
		public string Meta_Signature_MD5_GetOrCompute()
		{
			var Output = Meta.Signature.MD5;
			if (Output.IsBlank())
			{
				Output = Meta_Signature_MD5_Compute();
				Meta.Signature.MD5 = Output;
			}
			return (Output);
		}
		/// <summary>
		/// The size is cached on first use. For example, text "abc" stores 3, and a later change to
		/// Content is not seen until Meta.ContentSize is reset to null. If GetContentSize throws,
		/// nothing is cached.
		/// </summary>
		public long? Meta_ContentSize_GetOrCompute()
		{
			var Output = Meta.ContentSize;
			if (Output is null)
			{
				Output = Content.GetContentSize();
				Meta.ContentSize = Output;
			}
			return (Output);
		}
		/// <summary>
		/// A false result is cached too, so a file that appears later is not noticed until
		/// Meta.Exists is cleared.
		/// </summary>
		public bool? Meta_Exists_GetOrCompute()
		{
			var Output = Meta.Exists;
			if (Output is null)
			{
				Output = Content.GetExists();
				Meta.Exists = Output;
			}
			return (Output);
		}
	}
}
