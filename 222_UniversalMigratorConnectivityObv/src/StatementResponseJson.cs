using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// One page of statements plus the paging details echoed back by the service.
/// </summary>
public record StatementResponseJson : JsonRecord
{
    /// <summary>
    ///     Page that was requested.
    /// </summary>
    public long? CurrentPage { get; init; }

    /// <summary>
    ///     Size of page that was requested.
    /// </summary>
    public long? PageSize { get; init; }

    /// <summary>
    ///     Total Number of Pages.
    /// </summary>
    public long? TotalPages { get; init; }

    /// <summary>
    ///     Array of Statement Records.
    /// </summary>
    public ImmutableArray<StatementJson>? List { get; init; }

    /// <summary>
    /// Adds the statement count to the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(List, "Statements");
    }
}
