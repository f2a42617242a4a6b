using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// The document members, option members and lookups that LeadDetailAgent.cs writes the lead's own
/// document with, in the shape it names them. Each stands on a member of the store's packets where one
/// holds the same thing (the parent, the updated date, the file name and folder, the content path and
/// size); the rest, which the store keeps no column for, are held beside the packet for the run.
/// </summary>
internal static class LeadDetailFrames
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

	/// <summary>
	/// The latest version of a file as the file knows it: its id and where it is read from.
	/// </summary>
	internal sealed class VersionReference
	{
		public string Id { get; set; } = "";
		public string? Url { get; set; }
	}

	extension(Frame<DocumentFilePacket> File)
	{
		public VersionReference Version
		{
			get => GetHeld(File, "Version", () => new VersionReference());
			set => SetHeld(File, "Version", value);
		}
	}

	extension(Frame<DocumentFilePacket> File)
	{
		public FrameIdReference Container => File.Original.Container;

		public string? OriginalPath => File.Original.OriginalPath;
	}

	extension(DocumentFilePacket File)
	{
		/// <summary>
		/// The document's folders and name: all but the last are its folder, the last its name and extension.
		/// </summary>
		public string[] Path_Document_Display
		{
			get => [.. File.Folder.RelativePath.Split(['/', '\\'], StringSplitOptions.RemoveEmptyEntries), new[] { File.File.Name, File.File.Extension }.WhereIsNotBlank().JoinDot(1)];
			set
			{
				var Name = value.LastOrDefault() ?? "";
				File.Folder.RelativePath = FolderNames.JoinFolderName(value.SkipLast(1));
				File.File.Name = Path.GetFileNameWithoutExtension(Name);
				File.File.Extension = Path.GetExtension(Name).TrimStart('.');
			}
		}

		public long? File_Size
		{
			get => GetHeld<long?>(File, "File_Size", () => null);
			set => SetHeld(File, "File_Size", value);
		}

		public bool Is_Encrypted
		{
			get => GetHeld(File, "Is_Encrypted", () => false);
			set => SetHeld(File, "Is_Encrypted", value);
		}

		public DateTimeOffset? Updated_Timestamp
		{
			get => File.Updated.At;
			set => File.Updated.At = value;
		}

		/// <summary>
		/// The folder that holds the document.
		/// </summary>
		public FrameIdReference Container => GetHeld(File, "Container", () => new FrameIdReference());

		/// <summary>
		/// Where the document was filed at the source.
		/// </summary>
		public string? OriginalPath
		{
			get => GetHeld<string?>(File, "OriginalPath", () => null);
			set => SetHeld(File, "OriginalPath", value);
		}

		public DocumentFileVersionPacketId Original_Version => GetHeld(File, "Original_Version", () => new DocumentFileVersionPacketId());

		public PolymorphicId PrimaryRelatedParent => File.Parent;
	}

	extension(DocumentFileVersionPacket Version)
	{
		public long? File_Size
		{
			get => Version.Meta.ContentSize;
			set => Version.Meta.ContentSize = value;
		}

		public bool Is_Encrypted
		{
			get => GetHeld(Version, "Is_Encrypted", () => false);
			set => SetHeld(Version, "Is_Encrypted", value);
		}

		public DateTimeOffset? Updated_Timestamp
		{
			get => Version.Updated.At;
			set => Version.Updated.At = value;
		}

		public FrameIdReference Container => GetHeld(Version, "Container", () => new FrameIdReference());

		public string? OriginalPath
		{
			get => GetHeld<string?>(Version, "OriginalPath", () => null);
			set => SetHeld(Version, "OriginalPath", value);
		}

		public FileFormatJson? ContentFormat
		{
			get => GetHeld<FileFormatJson?>(Version, "ContentFormat", () => null);
			set => SetHeld(Version, "ContentFormat", value);
		}

		public string? ContentEncoding
		{
			get => GetHeld<string?>(Version, "ContentEncoding", () => null);
			set => SetHeld(Version, "ContentEncoding", value);
		}

		/// <summary>
		/// The path that the version's content is read from (no path: none).
		/// </summary>
		public string? Path_Document
		{
			get => Version.Content.FromPath.IsBlank() ? null : Version.Content.FromPath;
			set => Version.Content.FromPath = value ?? "";
		}

		public string? Path
		{
			get => Version.Content.FromPath.IsBlank() ? null : Version.Content.FromPath;
			set => Version.Content.FromPath = value ?? "";
		}

		public PolymorphicId PrimaryRelatedParent => GetHeld(Version, "PrimaryRelatedParent", () => new PolymorphicId());
	}

	extension(Include_DocumentFile Option)
	{
		/// <summary>
		/// The folder that the documents go into instead of their lead's folder: none here, the option
		/// holds no folder.
		/// </summary>
		public string? RootFolderId => null;
	}

	extension(Include_DocumentFileVersion_Latest Option)
	{
		/// <summary>
		/// The latest version's content is downloaded where the option is on.
		/// </summary>
		public bool Download => Option.IsEnabled();

		/// <summary>
		/// The latest version of a file shares the file's id.
		/// </summary>
		public string GetVersionId(string FileId, DocumentFilePacket File) => FileId;
	}

	extension(Include_DocumentContent_CachePath Option)
	{
		/// <summary>
		/// The folder that downloaded content goes into; null where the option is off.
		/// </summary>
		public string? CacheRootPath => Option.TryJoinPath();
	}

	extension(DateTimeOffset Value)
	{
		/// <summary>
		/// The same instant, whatever the offsets.
		/// </summary>
		public bool IsEqual(DateTimeOffset Other) => Value.Equals(Other);
	}

	extension(TemporaryFile? File)
	{
		/// <summary>
		/// Copies the downloaded file into <paramref name="Output"/>; no file copies nothing.
		/// </summary>
		public async Task CopyToAsync(Stream Output)
		{
			if (File is null)
				return;
			await using var Input = File.OpenRead();
			await Input.CopyToAsync(Output).DefaultAwait();
		}
	}
}

/// <summary>
/// The format of a document's content, by its MIME type.
/// </summary>
internal sealed record FileFormatJson
{
	public string? MimeType { get; init; }
}

/// <summary>
/// A file stream that makes the folders of its path first, so a file can be written into a cache folder
/// that does not exist yet.
/// </summary>
internal sealed class UniversalFileStream : FileStream
{
	public UniversalFileStream(string Path, FileMode Mode, FileAccess Access, FileShare Share)
		: base(CreateFolder(Path), Mode, Access, Share)
	{
	}

	private static string CreateFolder(string Path)
	{
		if (System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)) is { Length: > 0 } Folder)
			Directory.CreateDirectory(Folder);
		return Path;
	}
}
