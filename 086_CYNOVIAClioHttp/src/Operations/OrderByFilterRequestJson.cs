/*
 * Adds the Order string as given under "order" to the base content when that content is non-null.
 * Order is placed in the debugger id section.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record OrderByFilterRequestJson : FilterRequestJson
{
    public required string Order { get; init; } = "";

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Order, "order");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Order);
}
