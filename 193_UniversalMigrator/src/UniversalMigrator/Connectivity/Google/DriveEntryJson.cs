/*
 * Maps one Google Drive file or folder entry, read from JSON, onto a read-only record whose
 * init-only properties are set by System.Text.Json. The alias makes each [Json("...")] attribute
 * give the exact property name the serializer reads and writes. Nested objects use their own
 * records, and the debugger display adds the name and MIME type to the base output.
 */
using Json = System.Text.Json.Serialization.JsonPropertyNameAttribute;
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Google;

public record DriveEntryJson : JsonBase<string>
{
	[Json("kind")]
	public string Kind { get; init; }

	[Json("lastModifyingUser")]
	public PermissionJson LastModifyingUser { get; init; }

	/// <summary>
	/// The array is wrapped in a nullable so that a missing or null field reads as null, instead of
	/// a default ImmutableArray that throws when enumerated.
	/// </summary>
	[Json("owners")]
	public ImmutableArray<PermissionJson>? Owners { get; init; }
	
	[Json("sharingUser")]
	public PermissionJson SharingUser { get; init; }

	[Json("spaces")]
	public ImmutableArray<string>? Spaces { get; init; }

	[Json("originalFilename")]
	public string OriginalFileName { get; init; }
	
	[Json("name")]
	public string Name { get; init; }
	
	[Json("fileExtension")]
	public string FileExtension { get; init; }
	
	[Json("fullFileExtension")]
	public string FullFileExtension { get; init; }
	
	[Json("mimeType")]
	public string MimeType { get; init; }
	
	/// <summary>
	/// Kept as text because the quoted number would not bind to a numeric property under
	/// System.Text.Json's default strict number handling, so callers must parse it themselves.
	/// </summary>
	[Json("size")]
	public string Size { get; init; }
	
	[Json("quotaBytesUsed")]
	public string QuotaBytesUsed { get; init; }
	
	/// <summary>
	/// A missing flag stays false, so an absent field cannot be told apart from an explicit false.
	/// </summary>
	[Json("shared")]
	public bool Shared { get; init; }
	
	[Json("starred")]
	public bool Starred { get; init; }
	
	[Json("trashed")]
	public bool Trashed { get; init; }

	[Json("explicitlyTrashed")]
	public bool ExplicitlyTrashed { get; init; }
	
	/// <summary>
	/// This is not nullable, so a missing timestamp becomes default(DateTimeOffset).
	/// </summary>
	[Json("createdTime")]
	public DateTimeOffset CreatedTime { get; init; }
	
	[Json("modifiedTime")]
	public DateTimeOffset ModifiedTime { get; init; }
	
	[Json("ownedByMe")]
	public bool OwnedByMe { get; init; }
	
	[Json("modifiedByMe")]
	public bool ModifiedByMe { get; init; }
	
	/// <summary>
	/// Nullable, unlike CreatedTime, so an entry that was never modified by the account reads as
	/// null.
	/// </summary>
	[Json("modifiedByMeTime")]
	public DateTimeOffset? ModifiedByMeTime { get; init; }
	
	[Json("viewedByMe")]
	public bool ViewedByMe { get; init; }
	
	[Json("viewedByMeTime")]
	public DateTimeOffset? ViewedByMeTime { get; init; }
	
	[Json("thumbnailVersion")]
	public string ThumbnailVersion { get; init; }
	
	[Json("hasThumbnail")]
	public bool HasThumbnail { get; init; }
	
	[Json("parents")]
	public ImmutableArray<string>? Parents { get; init; }
	
	[Json("version")]
	public string Version { get; init; }
	
	[Json("headRevisionId")]
	public string HeadRevisionId { get; init; }
	
	[Json("webViewLink")]
	public string WebViewLink { get; init; }
	
	[Json("webContentLink")]
	public string WebContentLink { get; init; }
	
	[Json("iconLink")]
	public string IconLink { get; init; }
	
	[Json("folderColorRgb")]
	public string FolderColorRgb { get; init; }

	[Json("md5Checksum")]
	public string Md5Checksum { get; init; }
	
	[Json("sha1Checksum")]
	public string Sha1Checksum { get; init; }
	
	[Json("sha256Checksum")]
	public string Sha256Checksum { get; init; }
	
	[Json("copyRequiresWriterPermission")]
	public bool CopyRequiresWriterPermission { get; init; }
	
	[Json("writersCanShare")]
	public bool WritersCanShare { get; init; }
	
	[Json("viewersCanCopyContent")]
	public bool ViewersCanCopyContent { get; init; }

	[Json("resourceKey")]
	public string ResourceKey { get; init; }
	
	[Json("isAppAuthorized")]
	public bool IsAppAuthorized { get; init; }
	
	[Json("capabilities")]
	public DriveEntryJsonCapabilities Capabilities { get; init; }
	
	/// <summary>
	/// Stays null when the field is absent, so callers must check for null before looking up a
	/// format.
	/// </summary>
	[Json("exportLinks")]
	public ImmutableDictionary<string, string> ExportLinks { get; init; }
	
	[Json("shortcutDetails")]
	public DriveEntryJsonShortcutDetails ShortcutDetails { get; init; }

	[Json("permissions")]
	public ImmutableArray<PermissionJson>? Permissions { get; init; }

	/// <summary>
	/// Extends the base display rather than replacing it, adding Name to the data part and MimeType
	/// after it.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(MimeType);
}
