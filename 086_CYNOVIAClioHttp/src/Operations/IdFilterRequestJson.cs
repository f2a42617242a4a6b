/*
 * Writes one key of any type under id after the base content and shows it in the debugger
 * display's Id part.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record IdFilterRequestJson<TKey> : FilterRequestJson
{
    public TKey Id { get; init; } = default!;

    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Id, "id");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Id.Add(Id);
}
