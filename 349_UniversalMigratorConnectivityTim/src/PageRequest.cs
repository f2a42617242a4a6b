/*
 * Describes a paged, sorted and optionally filtered request. PageRequests holds the defaults, so a
 * new PageRequest asks for page 1 with 200 items sorted ascending by Id, and each
 * PageRequestFilter holds one field, operator and value condition.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.TimeSolv;

public static class PageRequests
{
    public static int FirstPageNumber { get; } = 1;
    public static int PageSize { get; } = 200;
}

public record PageRequest
    : DisplayRecord
{
    /// <summary>
    /// nameof yields the text "Id", so this default keeps up with a rename of that property; the
    /// int type argument only satisfies the generic.
    /// </summary>
    public string OrderBy { get; init; } = nameof(JsonBase<int>.Id);
    public bool SortOrderAscending { get; init; } = true;
    public int PageNumber { get; init; } = PageRequests.FirstPageNumber;
    public int PageSize { get; init; } = PageRequests.PageSize;
    public ImmutableArray<PageRequestFilter>? Criteria { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add((int?)PageNumber)
            .Data.AddExpression(PageSize);
}

public record PageRequestFilter
    : DisplayRecord
{
    public string FieldName { get; init; } = "";
    public string Operator { get; init; } = "";
    public string Value { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Debugger text lists the three parts in this order, field then operator then value.
        IEnumerable<string> values = [FieldName, Operator, Value];
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(values);
    }
}
