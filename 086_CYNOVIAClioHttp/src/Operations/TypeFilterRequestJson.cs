/*
 * Adds a single type string under "type" to the base request content and shows Type in the
 * debugger display. Null base content stays null.
 */
using System.Dynamic;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public record TypeFilterRequestJson : FilterRequestJson
{
    public required string Type { get; init; } = "";

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Type, "type");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Type, nameof(Type));
}
