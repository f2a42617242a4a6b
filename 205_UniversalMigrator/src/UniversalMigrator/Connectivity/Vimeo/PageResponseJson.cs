using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Page response scheeks. Has fields that describe where are we paginating
/// </summary>
internal record PageResponseJson : JsonRecord
{
    /// <summary>
    /// Json to the next and previous pages, etc.
    /// </summary>
    public PageResponseJsonPaging? Paging { get; init; }

    /// <summary>
    /// Current page
    /// </summary>
    public long Page { get; init; } = 0;

    /// <summary>
    /// number of items this page
    /// </summary>
    public long Per_Page { get; init; } = 0;

    /// <summary>
    /// Total number of items, regardless of paginations.
    /// </summary>
    public long Total { get; init; } = 0;

    /// <summary>
    /// Debugger view shows the current page and the total item count.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddExpression(Page)
                .Postfix.AddCount(Total);
}

/// <summary>
/// Json response for a page.
/// </summary>
internal record PageResponseJson<TJson> : PageResponseJson
{
    /// <summary>
    /// Set of results from endpoint
    /// </summary>
    public ImmutableArray<TJson>? Data { get; init; }
}
