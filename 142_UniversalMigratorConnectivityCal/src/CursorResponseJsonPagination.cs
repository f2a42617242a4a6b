/*
 * Holds cursor paging state: the cursor for fetching the next page and whether further pages
 * remain.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record CursorResponseJsonPagination : JsonRecord
{
    public string NextCursor { get; init; }

    public bool HasMore { get; init; }

    /// <summary>
    /// The debugger display appends only HasMore, not NextCursor.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(
            HasMore);
    }
}
