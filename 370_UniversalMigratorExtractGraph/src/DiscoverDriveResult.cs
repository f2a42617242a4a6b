using Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph;

/// <summary>
/// One drive that a scope resolved to, or the error that its lookup ran into (then Result is null).
/// </summary>
internal record DiscoverDriveResult : DisplayRecord
{
	public required Include_Content Source { get; init; }

	public Exception? Error { get; init; }

	public Drive? Result { get; init; }
}
