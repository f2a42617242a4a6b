using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// One version of a document file, as the versions query lists them.
/// </summary>
public record DocumentFileVersionJson : JsonRecord
{
	public string? DocumentVersionId { get; init; }
	public long VersionNumber { get; init; }
	public long? Size { get; init; }
	public DateTime? ClientTimestamp { get; init; }
	public bool? IsUploaded { get; init; }
	public bool? IsCancelled { get; init; }

	/// <summary>
	/// A version counts as fully uploaded when its upload is done and was not cancelled.
	/// </summary>
	public bool IsFullyUploaded() => IsUploaded == true && IsCancelled != true;
}
