/*
 * Adds the matter id under "matter_id" to the base request content and shows Matter_Id in the
 * debugger display. A null base result stays null.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record MatterIdFilterRequestJson : FilterRequestJson
{
    public required long Matter_Id { get; init; }

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Matter_Id, "matter_id");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Matter_Id, nameof(Matter_Id));
}
