/*
 * Writes a whole list of keys under ids after the base content and adds it to the debugger
 * display's Data part.
 */
using System.Collections.Immutable;
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record IdsFilterRequestJson<TKey> : FilterRequestJson
{
    /// <summary>
    /// Starts empty when no list is supplied.
    /// </summary>
    public ImmutableList<TKey> Ids { get; init; } = [];

    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Ids, "ids");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.Add(Ids);
}
