/*
 * Holds one Drive version record read from JSON, with its id typed as string through
 * JsonBase<string>.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Google;

public record DriveVersionJson : JsonBase<string>
{
	[JsonPropertyName("keepForever")]
	public bool KeepForever { get; init; }

	[JsonPropertyName("kind")]
	public string Kind { get; init; }

	[JsonPropertyName("lastModifyingUser")]
	public PermissionJson LastModifyingUser { get; init; }

	[JsonPropertyName("md5Checksum")]
	public string Md5Checksum { get; init; }

	[JsonPropertyName("mimeType")]
	public string MimeType { get; init; }

	/// <summary>
	/// If modifiedTime is missing, this keeps the default DateTimeOffset instead of failing.
	/// </summary>
	[JsonPropertyName("modifiedTime")]
	public DateTimeOffset ModifiedTime { get; init; }

	[JsonPropertyName("originalFilename")]
	public string OriginalFileName { get; init; }

	[JsonPropertyName("published")]
	public bool Published { get; init; }

	/// <summary>
	/// Size is kept as text, so callers must parse it before comparing or summing sizes.
	/// </summary>
	[JsonPropertyName("size")]
	public string Size { get; init; }
}
