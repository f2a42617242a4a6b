/*
 * Sends several type strings as one value under the same "type" key the single-type filter uses. A
 * null base content stays null.
 */
using System.Collections.Immutable;
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record TypesFilterRequestJson : FilterRequestJson
{
    public required ImmutableArray<string> Types { get; init; } = [];

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Types, "type");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Types, nameof(Types));
}
