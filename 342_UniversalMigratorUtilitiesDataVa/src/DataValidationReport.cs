namespace UniversalMigrator.Utilities.DataValidation;

// No part of the repository holds these records; they are written from what the audit agent builds
// (AuditAgent.Bars and its report) and what the data validation view reads from them.

/// <summary>
/// One labelled count of a check, drawn as one segment of its bar.
/// </summary>
public record DataValidationSegment : DisplayRecord
{
	public required string Name { get; init; }

	public required long Count { get; init; }
}

/// <summary>
/// One check of the audit: the table it looks at, what it shows, and its segments, whose counts add
/// up to <see cref="Total"/>.
/// </summary>
public record DataValidationCheck : DisplayRecord
{
	public required string Table { get; init; }

	public required string Title { get; init; }

	public required string Description { get; init; }

	public required long Total { get; init; }

	/// <summary>
	/// An extra line under the bar, e.g. how many distinct roles were found; null when there is none.
	/// </summary>
	public string? Detail { get; init; }

	public required ImmutableArray<DataValidationSegment> Segments { get; init; }
}

/// <summary>
/// Every check of one audit, in the order they ran; checks of one table stand together.
/// </summary>
public record DataValidationReport : DisplayRecord
{
	public required ImmutableArray<DataValidationCheck> Checks { get; init; }
}
