using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Common fields of an entry the service stores, which can be a folder or a file.
/// </summary>
public record FileSystemEntryJson
	: BaseEntityJson
{
	public DateTimeOffset? CreatedAt { get; init; }
	public string? DeletedAt { get; init; }
	public string? DownloadUrl { get; init; }
	public string? FeedbackMessage { get; init; }
	public string? Path { get; init; }
	public DateTimeOffset? UpdatedAt { get; init; }
	public string? Status { get; init; }
}
