/*
 * Input for an activity report: format and client are required, while the dates and activity type
 * IDs are optional and get defaults in the endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

public record ActivityReportRequest : DisplayRecord
{
    public required ReportFormat Format { get; init; }

    /// <summary>
    ///     Or, Client Number.
    /// </summary>
    public required string ClientId { get; init; }

    public DateOnly? Date_From { get; init; }
    public DateOnly? Date_Till { get; init; }
    public ImmutableArray<long>? ActivityTypes { get; init; }
}
