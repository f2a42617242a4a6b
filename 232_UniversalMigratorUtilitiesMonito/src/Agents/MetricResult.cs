namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;

// No part of the repository holds the backup progress agents; these are written from what the view,
// the host and the contributor of this part read from them.

/// <summary>
/// The row count of one table at one moment.
/// </summary>
public record MetricItem : DisplayRecord
{
	public required long Count { get; init; }
}

/// <summary>
/// The row counts of every table of the store, taken at <see cref="Now"/>, one MetricItem per packet
/// type.
/// </summary>
public record MetricResult : DisplayRecord
{
	public required DateTimeOffset Now { get; init; }

	public required ImmutableDictionary<Type, MetricItem> Metrics { get; init; }
}
