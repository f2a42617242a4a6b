namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Body of a report call: the filter names the kind of report and, optionally, its columns.
/// </summary>
public record GetReportRequest<TFilter>(TFilter Filter) : DisplayRecord;

/// <summary>
/// Filter of the matter report, with the report's default columns.
/// </summary>
public record MatterFilter : DisplayRecord;

/// <summary>
/// Filter of the contact report: the columns to report and the listing format.
/// </summary>
public record ContactFilter : DisplayRecord
{
	public string[]? FieldNames { get; init; }

	public string? ListingFormat { get; init; }
}
