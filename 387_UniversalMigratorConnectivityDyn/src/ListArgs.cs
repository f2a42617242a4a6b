/*
 * Options for a list query: filter and sort text, optional item and page limits, and an optional
 * field list for which null differs from an empty array.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record ListArgs : DisplayRecord
{
    public string Where { get; init; }

    public string OrderBy { get; init; }

    public int? MaxItems { get; init; }

    public int? PageSize { get; init; }

    public ImmutableArray<string>? Fields { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Fields is left out of the debugger text.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Where, """{x}""")
            .Data.AddExpression(OrderBy, """{x}""")
            .Data.AddExpression(MaxItems, """{x} Max""")
            .Data.AddExpression(PageSize, """{x} Size""")
            ;
    }
}
