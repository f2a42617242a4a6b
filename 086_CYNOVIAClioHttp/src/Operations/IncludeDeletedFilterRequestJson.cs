/*
 * Adds the include_deleted flag to the base content and shows it in the debugger display's Data
 * part.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>Specifies whether or not to included deleted items.</summary>
public record IncludeDeletedFilterRequestJson : FilterRequestJson
{
    public bool Include_Deleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.AddExpression(Include_Deleted);

    /// <summary>
    /// A null base content yields null without adding the flag.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Include_Deleted, "include_deleted");
}
