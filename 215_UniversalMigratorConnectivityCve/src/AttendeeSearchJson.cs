using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// One page of an attendee search: the attendees and the cursor of the next page.
/// </summary>
public record AttendeeSearchJson : JsonRecord
{
    public AttendeeSearchPaginationJson? Pagination { get; init; }

    public ImmutableArray<AttendeeJson>? Data { get; init; }
}

public record AttendeeSearchPaginationJson : JsonRecord
{
    public int? Limit { get; init; }

    public int? TotalCount { get; init; }

    public string? CurrentToken { get; init; }

    /// <summary>
    /// Blank on the last page.
    /// </summary>
    public string? NextToken { get; init; }
}
