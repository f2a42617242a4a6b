using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// The attachment, option, file, version and error members that DocumentFileAgent.cs names, in the
/// shape it names them. Each stands on the member of the build's records and packets that holds the
/// same fact (the created date, the file name, the updated date, the parent matter, the error's
/// subject, the version's number); the source's fields that the file has no member for go into its
/// <see cref="DocumentFilePacket.Properties"/>. What the store keeps no column for (the file's number
/// and its history of versions, which the agent nests in the file rather than framing them) is held
/// beside the packet for the run.
/// </summary>
internal static class DocumentFileMembers
{
	private static readonly ConditionalWeakTable<object, Dictionary<string, object?>> Held = new();

	private static T GetHeld<T>(object Owner, string Name, Func<T> Create)
	{
		var Values = Held.GetOrCreateValue(Owner);
		lock (Values)
		{
			if (Values.TryGetValue(Name, out var Value) && Value is T Output)
				return Output;
			var Created = Create();
			Values[Name] = Created;
			return Created;
		}
	}

	private static void SetHeld<T>(object Owner, string Name, T Value)
	{
		var Values = Held.GetOrCreateValue(Owner);
		lock (Values)
			Values[Name] = Value;
	}

	extension(AttachmentListJson Attachment)
	{
		/// <summary>
		/// When the attachment was added: its <see cref="AttachmentListJson.CreatedDate"/>.
		/// </summary>
		public DateTimeOffset CreatedAt => Attachment.CreatedDate;

		/// <summary>
		/// The attachment's version: the list gives one version of each attachment, the first.
		/// </summary>
		public long Version => DocumentFileVersionPackets.FirstDisplayOrder;

		/// <summary>
		/// Where the attachment's file is read from: its id on the client's download route.
		/// </summary>
		public string OriginalPath => Attachment.Guid;

		/// <summary>
		/// The record that the attachment is filed under at the source: its matter; none where it
		/// has none.
		/// </summary>
		public string? ExternalPath => Attachment.Project?.Guid.NullIfBlank();
	}

	extension(QueryExtractorInputContext Context)
	{
		/// <summary>
		/// The step of the query extractor that reads the item: its input context (its token).
		/// </summary>
		public QueryExtractorInputContext QueryExtractorStep => Context;
	}

	extension(PolymorphicIds)
	{
		/// <summary>
		/// The matter that the source files a document under; none gives the blank pair.
		/// </summary>
		public static PolymorphicId FromInformationManagement(string? MatterId)
			=> PolymorphicIds.From(MatterId ?? string.Empty, MigrationDbContextTables.MatterPacket);
	}

	extension(ErrorPacket Packet)
	{
		/// <summary>
		/// The error's first line: its <see cref="CategoryPacket.Subject"/>.
		/// </summary>
		public string First
		{
			get => Packet.Subject;
			set => Packet.Subject = value ?? string.Empty;
		}
	}

	extension(Frame<ErrorPacket> Frame)
	{
		/// <summary>
		/// The error frame made ready to store: it gets an id and a date where it has none, and is
		/// created.
		/// </summary>
		public Frame<ErrorPacket> Initialize()
		{
			if (Frame.Original.Id.IsBlank())
				Frame.Original.Id = Storage.Frame.RandomId();
			Frame.Original.Created.At ??= DateTimeOffset.Now;
			return Frame.Create();
		}
	}

	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The file's name with its extension: split into <see cref="DocumentFilePacket.File"/>'s
		/// name and extension.
		/// </summary>
		public string? FileName
		{
			get => Packet.File.Extension.IsBlank() ? Packet.File.Name : $"{Packet.File.Name}.{Packet.File.Extension}";
			set => (Packet.File.Name, Packet.File.Extension) = FileNames.DeduplicateExtension(value);
		}

		/// <summary>
		/// When and by whom the file was last changed: the packet's <see cref="Packet.Updated"/>.
		/// </summary>
		public AuditDateMember Modified => Packet.Updated;

		/// <summary>
		/// The file's current version number.
		/// </summary>
		public long Number
		{
			get => GetHeld(Packet, "Number", () => 0L);
			set => SetHeld(Packet, "Number", value);
		}

		/// <summary>
		/// The file's versions as the agent nests them in the file.
		/// </summary>
		public List<DocumentFileVersionPacket> History => GetHeld(Packet, "History", () => new List<DocumentFileVersionPacket>());

		/// <summary>
		/// The source's fields that the file has no member for: each goes into the file's
		/// <see cref="DocumentFilePacket.Properties"/> under its name.
		/// </summary>
		public IReadOnlyDictionary<string, object> CustomFields
		{
			get => GetHeld<IReadOnlyDictionary<string, object>>(Packet, "CustomFields", () => new Dictionary<string, object>());
			set
			{
				SetHeld(Packet, "CustomFields", value);
				foreach (var (Name, Value) in value)
					Packet.SetProperty(Name, Value);
			}
		}
	}

	extension(DocumentFileVersionPacket Packet)
	{
		/// <summary>
		/// The version's number: its display order among the file's versions.
		/// </summary>
		public long Number
		{
			get => Packet.DisplayOrder ?? 0;
			set => Packet.DisplayOrder = value;
		}

		/// <summary>
		/// The file that holds the version's cached content.
		/// </summary>
		public string? CachedContentFile
		{
			get => GetHeld<string?>(Packet, "CachedContentFile", () => null);
			set => SetHeld(Packet, "CachedContentFile", value);
		}
	}

	extension(Include_DocumentContent_CachePath Option)
	{
		/// <summary>
		/// The folder that downloaded document content goes into; blank where the option is off.
		/// </summary>
		public string CachePath() => Option.IsEnabled() ? Option.JoinPath() : string.Empty;

		/// <summary>
		/// Keeps <paramref name="Content"/> in the cache, in folders taken from the content's hash,
		/// under <paramref name="Name"/>: gives the file's full path, or none and the error records
		/// where it could not be written.
		/// </summary>
		public async Task<(string? Path, List<Frame<ErrorPacket>> Errors)> GetAsync(string? Name, Stream Content)
		{
			try
			{
				var Folder = Option.JoinPath();
				Directory.CreateDirectory(Folder);
				var Pending = Path.Combine(Folder, $"{Guid.NewGuid():N}.part");
				string Hash;
				await using (var Output = new FileStream(Pending, FileMode.CreateNew, FileAccess.Write, FileShare.None, 4096, FileOptions.Asynchronous))
				using (var Hasher = IncrementalHash.CreateHash(HashAlgorithmName.SHA256))
				{
					var Buffer = new byte[81920];
					int Read;
					while ((Read = await Content.ReadAsync(Buffer).DefaultAwait()) > 0)
					{
						Hasher.AppendData(Buffer, 0, Read);
						await Output.WriteAsync(Buffer.AsMemory(0, Read)).DefaultAwait();
					}
					Hash = Convert.ToHexString(Hasher.GetHashAndReset());
				}
				var FullPath = Option.JoinPath([.. DocumentContentPacket.FolderizeId(Hash), Path.GetFileName(Name.Coalesce(Hash))]);
				Directory.CreateDirectory(Path.GetDirectoryName(FullPath)!);
				File.Move(Pending, FullPath, true);
				return (FullPath, []);
			}
			catch (Exception Error) when (Error is IOException or UnauthorizedAccessException)
			{
				return (null, [.. Storage.Frame.FromExceptions(Error)]);
			}
		}
	}

	extension(string Folder)
	{
		/// <summary>
		/// The folder, made where it is not there yet; a blank folder stays blank.
		/// </summary>
		public string ToTemporaryDirectory()
		{
			if (Folder.IsNotBlank())
				Directory.CreateDirectory(Folder);
			return Folder;
		}
	}
}
