using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Encapsulates data which is used to filter, chunk and order requests.
/// </summary>
public record ContactRequestJson : DisplayRecord
{
    /// <summary>
    /// The minimum date until when data is available.
    /// </summary>
    public DateTimeOffset Date { get; init; } = ApiLimits.MinDate;

    /// <summary>
    /// The current page index to return with this request.
    /// </summary>
    public int Page { get; init; } = ApiLimits.MinPage;

    /// <summary>
    /// The maximum number of elements each request should return.
    /// </summary>
    public int PageSize { get; init; } = ApiLimits.MaxPageSize;

    /// <summary>
    /// The sort order of the returned items.
    /// </summary>
    public ContactRequestJsonSort Sort { get; init; }
}
