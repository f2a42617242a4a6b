/*
 * Adds a "limit" entry to the content built by the base record and lists Limit in the debugger
 * display. A null base result passes through unchanged.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record LimitFilterRequestJson : FilterRequestJson
{
    public required long Limit { get; init; } = Configuration.Api.PageSize.Max;

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Limit, "limit");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Limit, nameof(Limit));
}
